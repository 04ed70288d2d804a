using System.Windows.Controls;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    /// <summary>
    /// The main panel: the campaign activity's marketing lists with their members, and the command
    /// that sends them to the mailing list.
    /// </summary>
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            DataContext = new MainViewModel();
        }
    }
}
