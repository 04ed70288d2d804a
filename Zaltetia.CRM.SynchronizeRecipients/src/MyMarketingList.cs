/*
 * Wraps a MarketingList from the recipient service with an observable recipient collection; Id,
 * RecipientType, EntityName and Name pass straight through to the wrapped list.
 */
using System;
using System.Collections.ObjectModel;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    public class MyMarketingList
    {
        public MarketingList MarketingList { get; set; }

        public ObservableCollection<Recipient> Recipients { get; set; }

        public Guid Id { get { return MarketingList.Id; } set { MarketingList.Id = value; } }

        public RecipientType RecipientType { get { return MarketingList.RecipientType; } set { MarketingList.RecipientType = value; } }

        public string EntityName { get { return MarketingList.EntityName; } set { MarketingList.EntityName = value; } }

        public string Name { get { return MarketingList.Name; } set { MarketingList.Name = value; } }

        public MyMarketingList() 
        {
            // Creating the wrapped list here keeps the pass-through properties usable on a new
            // instance; Recipients stays null until it is assigned.
            MarketingList = new MarketingList();
        }


    }
}
