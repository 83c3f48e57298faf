/*
 * Holds the ordered list of report field objects for an expense or mileage report and converts it
 * to and from a binary form. Store writes a 16-bit count and then, for each field, its 16-bit ID
 * and its shown flag. The reading constructor reverses this, using CreateFieldByID to rebuild each
 * field from its ID and then restoring its shown flag. The other constructor builds the default
 * list for a report type. Each new field starts with the shown flag set by its own class.
 */
using System;
using System.IO;
using System.Collections;

namespace TimeBiller
{
    internal class ExpenseFields
    {
        /// <summary>
        /// Holds IRptField objects in report order; Store casts every element to IRptField.
        /// </summary>
        private ArrayList Fields;

        public ExpenseFields(BinaryReader Reader, int iVersion)
        {
            IRptField CurField = null;

            Fields = new ArrayList();

            // The count is read as a 16-bit value to match the short written by Store.
            short Cnt = Reader.ReadInt16();

            for (short i = 0; i < Cnt; i++)
            {
                short iID = Reader.ReadInt16();
                // The ID must be one handled by CreateFieldByID; any other ID yields null.
                CurField = CreateFieldByID(iID);
                bool bChecked = Reader.ReadBoolean();
                CurField.ShowField(bChecked);

                Fields.Add(CurField);
            }
        } // end of ExpenseFields constructor

        /// <summary>
        /// General and Mileage share the date, description, client, project, currency, amount,
        /// receipt, custom and notes fields. Only Mileage adds the odometer, distance and rate
        /// fields, and only General adds category, status and bill-to. Any other ExpenseType leaves
        /// the list empty.
        /// </summary>
        public ExpenseFields(ExpenseType RptType)
        {
            Fields = new ArrayList();

            switch (RptType)
            {
                case ExpenseType.General:
                    {
                        Fields.Add(new ExpenseDateField());
                        Fields.Add(new ExpenseDescriptionField());
                        Fields.Add(new ExpenseClientField());
                        Fields.Add(new ExpenseProjectField());
                        Fields.Add(new ExpenseCategoryField());
                        Fields.Add(new ExpenseCurrencyField());
                        Fields.Add(new ExpenseAmountField());
                        Fields.Add(new ExpenseStatusField());
                        Fields.Add(new ExpenseBillToField());
                        Fields.Add(new ExpenseReceiptField());
                        Fields.Add(new ExpenseCustom1Field());
                        Fields.Add(new ExpenseCustom2Field());
                        Fields.Add(new ExpenseNotesField());

                        break;
                    }

                case ExpenseType.Mileage:
                    {
                        Fields.Add(new ExpenseDateField());
                        Fields.Add(new ExpenseDescriptionField());
                        Fields.Add(new ExpenseClientField());
                        Fields.Add(new ExpenseProjectField());
                        Fields.Add(new ExpenseStartOdoField());
                        Fields.Add(new ExpenseEndOdoField());
                        Fields.Add(new ExpenseDistanceField());
                        Fields.Add(new ExpenseCurrencyField());
                        Fields.Add(new ExpenseRateField());
                        Fields.Add(new ExpenseAmountField());
                        Fields.Add(new ExpenseReceiptField());
                        Fields.Add(new ExpenseCustom1Field());
                        Fields.Add(new ExpenseCustom2Field());
                        Fields.Add(new ExpenseNotesField());

                        break;
                    }
            }
        } // end of ExpenseFields constructor

        // Return enumerator for all fields, shown or not
        public IEnumerator GetEnumerator()
        {
            return Fields.GetEnumerator();
        } // end of GetEnumerator

        // Update this class's fields using the passed in Array List
        public void SetFields(ArrayList NewFields)
        {
            // The caller's list becomes this object's list directly, so later changes to NewFields
            // show up here, and Store will cast its items to IRptField.
            Fields = NewFields;
        } // end of SetFields

        public void Store(BinaryWriter Writer)
        {
            IRptField CurField = null;

            IEnumerator ListEnum = null;

            // Example: the default General list of 13 fields takes 2 bytes for the count plus 13 ×
            // (2-byte ID + 1-byte flag), which is 41 bytes.
            short iCnt = (short)Fields.Count;
            Writer.Write(iCnt);

            short iVal;

            ListEnum = Fields.GetEnumerator();
            while (ListEnum.MoveNext())
            {
                CurField = (IRptField)ListEnum.Current;

                // IDs are stored as shorts, so each GetID value must fit in 16 bits and match a
                // case in CreateFieldByID for the data to load again.
                iVal = (short)CurField.GetID();
                Writer.Write(iVal);
                Writer.Write(CurField.IsShown());
            }
        } // end of Store

        /// <summary>
        /// Maps a stored ID to a new field instance with its default settings. IDs are persisted in
        /// report data, so an existing number must keep its meaning; for example, 10 always builds
        /// the amount field.
        /// </summary>
        public static IRptField CreateFieldByID(short iID)
        {
            IRptField Field;

            switch (iID)
            {
                case 1:
                    Field = new ExpenseDateField();
                    break;
                case 2:
                    Field = new ExpenseClientField();
                    break;
                case 3:
                    Field = new ExpenseProjectField();
                    break;
                case 4:
                    Field = new ExpenseDescriptionField();
                    break;
                case 5:
                    Field = new ExpenseStartOdoField();
                    break;
                case 6:
                    Field = new ExpenseEndOdoField();
                    break;
                case 7:
                    Field = new ExpenseDistanceField();
                    break;
                case 8:
                    Field = new ExpenseCurrencyField();
                    break;
                case 9:
                    Field = new ExpenseRateField();
                    break;
                case 10:
                    Field = new ExpenseAmountField();
                    break;
                case 11:
                    Field = new ExpenseBillToField();
                    break;
                case 12:
                    Field = new ExpenseCustom1Field();
                    break;
                case 13:
                    Field = new ExpenseCustom2Field();
                    break;
                case 14:
                    Field = new ExpenseCategoryField();
                    break;
                case 15:
                    Field = new ExpenseNotesField();
                    break;
                case 16:
                    Field = new ExpenseStatusField();
                    break;
                case 17:
                    Field = new ExpenseReceiptField();
                    break;
                default:
                    Field = null;
                    break;
            }

            return Field;
        }
    }
}
