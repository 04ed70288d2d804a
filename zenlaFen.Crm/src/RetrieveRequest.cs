/*
 * Holds the parameters for retrieving one record: identifiers, entity name and the columns to
 * return, which default to all columns.
 */
using System;
using System.Windows;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace zenlaFen.Crm
{
    public class RetrieveRequest
    {
        /// <summary>
        /// Creates a new instance of <see cref="RetrieveRequest"/> with all columns set.
        /// </summary>
        public RetrieveRequest()
        {
            // Passing true requests all columns; assign a narrower ColumnSet to limit the
            // attributes returned.
            this.ColumnSet = new ColumnSet(true);
        }

        /// <summary>
        /// Id and EntityId are separate fields; setting one leaves the other unchanged.
        /// </summary>
        private Guid _Id;
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private Guid _EntityId;
        public Guid EntityId
        {
            get { return _EntityId; }
            set { _EntityId = value; }
        }

        private string _EntityName;
        public string EntityName
        {
            get { return _EntityName; }
            set { _EntityName = value; }
        }

        private ColumnSet _ColumnSet;
        public ColumnSet ColumnSet
        {
            get { return _ColumnSet; }
            set { _ColumnSet = value; }
        }
    }
}
