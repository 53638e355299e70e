namespace BrilaVex
{
    //=============================================================================================
    //  Class eBaySaved
    //  This is the class that deals with the eBaySaved feature of AV.
    //  This class will allow us to store a list of auction items, that we'll keep an eye on.
    //  
    //=============================================================================================
    public class eBaySaved
    {
        #region Members

            private MainForm m_theMainForm;
            public System.Data.DataSet m_dsSaved = new System.Data.DataSet( Constants.DATASET_SAVED );
            public System.Windows.Forms.DataGridTableStyle m_tsSaved = new System.Windows.Forms.DataGridTableStyle();

        #endregion

        //-------------------------------------------------------------------------------------
        //	eBaySaved()
        //  This is the class constructor.
        //-------------------------------------------------------------------------------------
        public eBaySaved( MainForm a_mainForm )
        {
            // Any failure in building the table, styles or file load is only logged, so the object
            // can come out with a partly built table or style.
            try
            {
                m_theMainForm = a_mainForm;

                //initialize the saved table
                System.Data.DataColumn column;
                System.Data.DataTable tableSaved = new System.Data.DataTable( Constants.DATASET_SAVED );

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_ITEMID;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_CATEGORY;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_TITLE;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_SNIPEBID;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_HIGHBID;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_NUMBIDS;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_SHIPPING;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
                tableSaved.Columns.Add( column );

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_FAIRMARKET;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
                tableSaved.Columns.Add( column );

                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_PERCENTBELOW;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add( Constants.PROPERTY_SORT, false );
                tableSaved.Columns.Add( column );
                
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = Constants.SAVED_COLUMN_NOTE;
                //we need this for the algorithm to keep the rows in their appropriate order after we sort
                column.ExtendedProperties.Add(Constants.PROPERTY_SORT, false);
                tableSaved.Columns.Add(column);


                //set up the tablestyle for the DataGrid that'll represent this dataset
                System.Windows.Forms.DataGridColumnStyle styleItemID = new System.Windows.Forms.DataGridTextBoxColumn();
                styleItemID.MappingName = Constants.SAVED_COLUMN_ITEMID;
                styleItemID.HeaderText = Constants.SAVED_COLUMN_ITEMID;
                // Width 0 keeps the item id column in the style, so rows still carry it, but hides
                // it from the user. The category column below is hidden the same way.
                styleItemID.Width = 0;
                m_tsSaved.GridColumnStyles.Add( styleItemID );

                System.Windows.Forms.DataGridColumnStyle styleCategory = new System.Windows.Forms.DataGridTextBoxColumn();
                styleCategory.MappingName = Constants.SAVED_COLUMN_CATEGORY;
                styleCategory.HeaderText = Constants.SAVED_COLUMN_CATEGORY;
                styleCategory.Width = 0;
                m_tsSaved.GridColumnStyles.Add( styleCategory );

                System.Windows.Forms.DataGridColumnStyle styleTitle = new System.Windows.Forms.DataGridTextBoxColumn();
                styleTitle.MappingName = Constants.SAVED_COLUMN_TITLE;
                styleTitle.HeaderText = Constants.SAVED_COLUMN_TITLE;
                // Column widths come from the settings row as strings and are parsed here. A
                // missing or non-numeric value throws; the catch below then logs it and the rest
                // of the setup, including loading the file, is skipped.
                styleTitle.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_TITLE] );
                m_tsSaved.GridColumnStyles.Add( styleTitle );

                System.Windows.Forms.DataGridColumnStyle styleSnipeBid = new System.Windows.Forms.DataGridTextBoxColumn();
                styleSnipeBid.MappingName = Constants.SAVED_COLUMN_SNIPEBID;
                styleSnipeBid.HeaderText = Constants.SAVED_COLUMN_SNIPEBID;
                styleSnipeBid.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_SNIPEBID] );
                m_tsSaved.GridColumnStyles.Add( styleSnipeBid );

                System.Windows.Forms.DataGridColumnStyle styleHighBid = new System.Windows.Forms.DataGridTextBoxColumn();
                styleHighBid.MappingName = Constants.SAVED_COLUMN_HIGHBID;
                styleHighBid.HeaderText = Constants.SAVED_COLUMN_HIGHBID;
                styleHighBid.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_HIGHBID] );
                m_tsSaved.GridColumnStyles.Add( styleHighBid );

                System.Windows.Forms.DataGridColumnStyle styleNumBids = new System.Windows.Forms.DataGridTextBoxColumn();
                styleNumBids.MappingName = Constants.SAVED_COLUMN_NUMBIDS;
                styleNumBids.HeaderText = Constants.SAVED_COLUMN_NUMBIDS;
                styleNumBids.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_NUMBIDS] );
                m_tsSaved.GridColumnStyles.Add( styleNumBids );

                System.Windows.Forms.DataGridColumnStyle styleShipping = new System.Windows.Forms.DataGridTextBoxColumn();
                styleShipping.MappingName = Constants.SAVED_COLUMN_SHIPPING;
                styleShipping.HeaderText = Constants.SAVED_COLUMN_SHIPPING;
                styleShipping.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_SHIPPING] );
                m_tsSaved.GridColumnStyles.Add( styleShipping );

                System.Windows.Forms.DataGridColumnStyle styleFairMarket = new System.Windows.Forms.DataGridTextBoxColumn();
                styleFairMarket.MappingName = Constants.SAVED_COLUMN_FAIRMARKET;
                styleFairMarket.HeaderText = Constants.SAVED_COLUMN_FAIRMARKET;
                styleFairMarket.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_FAIRMARKET] );
                m_tsSaved.GridColumnStyles.Add(styleFairMarket);

                System.Windows.Forms.DataGridColumnStyle stylePercentBelow = new System.Windows.Forms.DataGridTextBoxColumn();
                stylePercentBelow.MappingName = Constants.SAVED_COLUMN_PERCENTBELOW;
                stylePercentBelow.HeaderText = Constants.SAVED_COLUMN_PERCENTBELOW;
                stylePercentBelow.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_PERCENTBELOW] );
                m_tsSaved.GridColumnStyles.Add( stylePercentBelow );

                System.Windows.Forms.DataGridColumnStyle styleNote = new System.Windows.Forms.DataGridTextBoxColumn();
                styleNote.MappingName = Constants.SAVED_COLUMN_NOTE;
                styleNote.HeaderText = Constants.SAVED_COLUMN_NOTE;
                styleNote.Width = System.Convert.ToInt32( (string) m_theMainForm.m_drSettings[Constants.CONFIG_COLUMN_SAVED_NOTE] );
                m_tsSaved.GridColumnStyles.Add( styleNote );

                // The style's MappingName must equal the table name, or the DataGrid ignores this
                // style and shows default columns.
                m_tsSaved.MappingName = Constants.DATASET_SAVED;

                //if it's a first time running, lets make a temp one for now to get things rollin
                m_dsSaved.Tables.Add( tableSaved );


                // Reading must come after the table is added to the DataSet, so that loaded rows
                // go into the predefined schema rather than into a table inferred from the file.
                ReadXML();
                      

            }
            catch( System.Exception exc )
            {
                // ExceptionLog is reached through m_theMainForm, so the main form must be assigned
                // before anything else can throw.
                m_theMainForm.ExceptionLog( "[Class=eBaySaved][Method=eBaySaved]" +
                                            "[ExceptionMessage=" + exc.Message + "]" );
            }
        }

        //-------------------------------------------------------------------------------------
        //	WriteXML()
        //  This method writes the savedlist file out to XML.
        //-------------------------------------------------------------------------------------
        public void WriteXML()
        {
            System.IO.FileStream aStream;
            try
            {
                //We need to lock this down so 2 threads can't write to it at once.
                lock( this )
                {
                    // FileMode.Create truncates any existing file, so a failure during WriteXml
                    // can leave the saved list partly written.
                    // The stream is closed whether or not WriteXml succeeds.
                    using( aStream = new System.IO.FileStream( Constants.FILE_SAVEDLIST, System.IO.FileMode.Create, System.IO.FileAccess.Write ) )
                    {
                        m_dsSaved.WriteXml( aStream );
                    }
                }

            }
            catch( System.Exception exc )
            {
                m_theMainForm.ExceptionLog( "[Class=eBaySaved][Method=WriteXML]" +
                                            "[ExceptionMessage=" + exc.Message + "]" );
            }
   
        }

        //-------------------------------------------------------------------------------------
        //	ReadXML()
        //  This method reads the savedlist file into a dataset.
        //-------------------------------------------------------------------------------------
        public void ReadXML()
        {
            try
            {
                // ReadXml merges into the existing "saved" table built in the constructor, so file
                // columns with matching names keep the string types set up there. If the file is
                // missing or unreadable, the exception is logged and the empty table stays in
                // place.
                using( System.IO.FileStream aStream = new System.IO.FileStream( Constants.FILE_SAVEDLIST, System.IO.FileMode.Open ) )
                {
                    m_dsSaved.ReadXml( aStream );
                }
                // The copy is a new DataSet object, so any grid or caller still holding the old
                // m_dsSaved reference no longer sees later changes; bind to the field only after
                // the constructor has run.
                m_dsSaved = m_dsSaved.Copy();
            }
            catch( System.Exception exc )
            {
                m_theMainForm.ExceptionLog( "[Class=eBaySaved][Method=ReadXML]" +
                                            "[ExceptionMessage=" + exc.Message + "]" );
            }
        }

        //-------------------------------------------------------------------------------------
        //	ItemExistsInSavedTable()
        //  This method determines whether or not an auction with the given itemID exists
        //  in the saved table.
        //-------------------------------------------------------------------------------------
        public bool ItemExistsInSavedTable( string a_sItemID )
        {
            bool exists = false;
            try
            {
                // A linear scan over all rows, so the cost grows with the size of the saved list.
                foreach( System.Data.DataRow row in m_dsSaved.Tables[Constants.DATASET_SAVED].Rows )
                {
                    // The cast expects a string; a DBNull id makes it throw, and the catch then
                    // reports the item as not existing.
                    if ( (string) row[Constants.SAVED_COLUMN_ITEMID] == a_sItemID )
                    {
                        //there's already a row with this item id
                        exists = true;
                        break;
                    }
                }
            }
            catch( System.Exception exc )
            {
                //when an error happens, something really screwy has happened
                //report the item as not existing and log the error
                exists = false;
                // A failed lookup returns false, so a caller may add a duplicate instead of
                // stopping.
                m_theMainForm.ExceptionLog( "[Class=eBaySaved][Method=ItemExistsInSavedTable]" +
                                            "[ExceptionMessage=" + exc.Message + "]" );
            }

            return exists;
        }

        //-------------------------------------------------------------------------------------
        //	AddAuction()
        //  This method gets called everytime we need to add a new item to the SavedTable
        //  It actually calls a delegate, because we're updating the DataGrid.
        //-------------------------------------------------------------------------------------
        public void AddAuction( System.Data.DataRow a_monitorRow )
        {
            try
            {
                //create the datarow
                CreateNewSavedDataRowDelegate createNewSavedDataRowDelegate = new CreateNewSavedDataRowDelegate( m_theMainForm.CreateNewSavedDataRow );
                // Invoke runs the row creation on the form's UI thread and blocks until it
                // finishes, since the grid bound to this table must only change on that thread.
                // The monitor row is passed through unchanged.
                m_theMainForm.Invoke( createNewSavedDataRowDelegate, new object[]{ a_monitorRow } );
            }
            catch( System.Exception exc )
            {
                // Errors from the invoked method come back through Invoke and are logged here, so
                // the caller never learns that the add failed.
                m_theMainForm.ExceptionLog( "[Class=eBaySaved][Method=AddAuction]" +
                    "[ExceptionMessage=" + exc.Message + "]" );
            }
        }

    }
}
