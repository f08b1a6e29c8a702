using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
   public class Sortglyph
   {
      
      //private constants
      private const int HDI_FORMAT = 0x4;
      private const int HDF_LEFT = 0x0;
      private const int HDF_STRING = 0x4000;
      private const int HDF_SORTUP = 0x400;
      private const int HDF_SORTDOWN = 0x200;

      //window message constants
      private const int LVM_FIRST = 0x1000;
      private const int LVM_GETHEADER = LVM_FIRST + 31;

      private const int HDM_FIRST = 0x1200;
      private const int HDM_GETITEM = HDM_FIRST + 11;
      private const int HDM_SETITEM = HDM_FIRST + 12;

      //instances the structure HDITEM needed for the PInvoke call and also locally
      static HDITEM hdItem = new HDITEM();

      //Invokes the SendMessage function with necessary parameters to obtain the headercontrol of the list view control
      [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
      static extern IntPtr SendMessage
         (IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

      //invokes the SendMessage function with the right number of parameters to handle list view header column.
      [DllImport("user32.dll", EntryPoint = "SendMessage")]
      static extern IntPtr SendMessageITEM
         (IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

      /// <summary>
      /// Struct contains the same fields as the structure HDITEM. This struct is used
      /// to pass the column information between the parent list
      /// view control and the header control
      /// </summary>
      struct HDITEM
      {
         public uint mask;
         public int cxy;
         public IntPtr pszText;
         public IntPtr hbm;
         public int cchTextMax;
         public int fmt;
         public IntPtr lParam;
         public int iImage;
         public int iOrder;
         public uint type;
         public IntPtr pvFilter;
      }

        /// <summary>
        /// Display the sort (up or down) arrow on the displayed column header
        /// </summary>
        /// <param name="columnToSort">column number</param>
        /// <param name="sender">the ListView control</param>
        /// <param name="sortOrder">Sort Order (none,ascending,descending)</param>
        /// <param name="columnToReset">reset  the column icon to nothing</param>
        public static void ShowSortGlyph
           (int columnToSort, object sender, SortOrder sortOrder, int columnToReset)
        {
            if (sender != null)
            {
                //gets the header control in the form of an IntPtr for the ListView control.
                IntPtr headerHandle = SendMessage(((ListView)sender).Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

                IntPtr columnResetPointer = new IntPtr(columnToReset);
                IntPtr columnPointer = new IntPtr(columnToSort);
                hdItem.mask = HDI_FORMAT;

                if (columnToReset != -1)
                {
                    //call the function to obtain the header item for the current column.
                    SendMessageITEM(headerHandle, HDM_GETITEM, columnResetPointer, ref hdItem);

                    //reset the header column to nothing 
                    hdItem = GetItemForSortOrder(SortOrder.None);
                    SendMessageITEM(headerHandle, HDM_SETITEM, columnResetPointer, ref hdItem);
                }

                SendMessageITEM(headerHandle, HDM_GETITEM, columnPointer, ref hdItem);
                hdItem = GetItemForSortOrder(sortOrder);
                SendMessageITEM(headerHandle, HDM_SETITEM, columnPointer, ref hdItem);

            }
            else
                throw (new ArgumentNullException("sender", "ListView Object is null"));
        }

        /// <summary>
        /// Gets the item based on the sort order enum.
        /// </summary>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        private static HDITEM GetItemForSortOrder(SortOrder sortOrder)
        {
            //sort the column in ascending order
            if (sortOrder == SortOrder.Ascending)
            {
                //remove the descending bit
                hdItem.fmt &= ~HDF_SORTDOWN;
                //add the ascending bit
                hdItem.fmt |= HDF_SORTUP;

                return hdItem;
            }

            //sort th column in descending order
            else if (sortOrder == SortOrder.Descending)
            {
                //remove the ascending bit
                hdItem.fmt &= ~HDF_SORTUP;
                //add the descending bit
                hdItem.fmt |= HDF_SORTDOWN;

                return hdItem;
            }
                //reset the sort icons
            else
            {
                //removes the both ascending and descending bits.
                hdItem.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);

                return hdItem;
            }
        }
    }
}
