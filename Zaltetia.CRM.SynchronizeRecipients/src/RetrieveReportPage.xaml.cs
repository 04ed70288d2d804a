using System.Windows.Controls;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    /// <summary>
    /// The report panel; App sets its DataContext to a RetrieveReportViewModel.
    /// </summary>
    public partial class RetrieveReportPage : UserControl
    {
        public RetrieveReportPage()
        {
            InitializeComponent();
        }
    }
}
