/*
 * Places a caller-supplied control over one cell, fills it with the cell text, and either writes
 * the text back or discards it when the user presses Enter or Escape or moves focus away.
 * StartEditing attaches the editor's Leave and key handlers and records the edited row and column.
 * EndEditing detaches those handlers, runs the optional validator, writes or restores the text and
 * raises SubItemchanged. StartEditing does not end an edit already in progress, so callers finish
 * one edit before they start another. Cell hit-testing and cell bounds walk the columns in the
 * order the native control displays them, so reordered columns are measured correctly. Rows are
 * never moved here: a drag that carries a marker string is accepted, and the target and source
 * indexes are passed to MoveRow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// This derived class ListView has Editabel subitems and implement scrolling notification
    /// </summary>
    public class aaEditableListView : ListView
    {
        #region delegates
        /// <summary>
        /// The handler receives the drop target row index first and the dragged row index second;
        /// the list itself does not reorder its items.
        /// </summary>
        public delegate void MoveRowEvent(int inxto, int inxfrom);
        /// <summary>
        /// The handler may rewrite strValue, and the rewritten value then becomes the cell text;
        /// returning false cancels the edit without writing the cell.
        /// </summary>
        public delegate bool ValidateControlValueEvent(ref string strValue);
        #endregion

        #region Strcuture and enumerations definition
        /// <summary>
        /// Sequential layout that matches the native list-view item record, which is marshalled by
        /// reference through the SendMessage overload taking ref LV_ITEM, so the field order must
        /// not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LV_ITEM
        {
            public uint mask;
            public int iItem;
            public int iSubItem;
            public uint state;
            public uint stateMask;
            public string pszText;
            public int cchTextMax;
            public int iImage;
            public IntPtr lParam { get; set; }
        }

        /// <summary>
        /// Header at the start of every WM_NOTIFY payload; WndProc reads only code from it to
        /// choose the notification.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct NMHDR_
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
            /// <summary>
            /// Every field starts at zero, whatever arguments are passed.
            /// </summary>
            public NMHDR_(int i, int j, int k)
            {
                hwndFrom = (IntPtr)0;
                idFrom = IntPtr.Zero;
                code = 0;
            }
        }


        /// <summary>
        /// Defintion comes from commctrl.h
        /// </summary>
        public enum HeaderControlNotifications
        {
            /// <summary>
            /// Header codes are negative offsets from HDN_FIRST and are compared with NMHDR_.code
            /// in WndProc; only the wide-character variants are listed.
            /// </summary>
            HDN_FIRST = (0 - 300),
            HDN_BEGINTRACKW = 0 - 300 - 26, // (HDN_FIRST-26)
            HDN_ENDTRACKW = 0 - 300 - 27,  // (HDN_FIRST-27)
            HDN_ITEMCLICKW = -0 - 300 - 22, // (HDN_FIRST-22) 
        }

        /// <summary>
        /// Defintion comes from winuser.h
        /// </summary>
        public enum NotificationMessages
        {
            /// <summary>
            /// NM_FIRST is zero, so these codes are plain negative numbers; WndProc also builds
            /// NM_FIRST - 16 inline.
            /// </summary>
            NM_FIRST = (0 - 0),
            NM_CUSTOMDRAW = (NM_FIRST - 12),
            NM_NCHITTEST = (NM_FIRST - 14)
        }
        #endregion

        #region public members
        public event HScrollEvent OnHScroll;
        public event VScrollEvent OnVScroll;
        public event PaintEvent CustomDraw;
        public event MoveRowEvent MoveRow;
        public event SubItemChangedEventHandler SubItemchanged;
        public event HeaderBeginTrackEvent HeaderBeginTrack;
        public event HeaderMouseUpEvent HeaderMouseUp;
        public event ValidateControlValueEvent ValidateControlValue;

        /// <summary>
        /// LVW_FIRST has the same value as LVM_FIRST, so the extended-style messages declared below
        /// are ordinary list-view messages.
        /// </summary>
        public const int LVM_FIRST = 0x1000;          // ListView messages
        public const int LVM_GETITEM = LVM_FIRST + 5;
        public const int LVM_SETITEM = LVM_FIRST + 6;


        public const int LVIF_TEXT = 0x0001;
        public const int LVIF_IMAGE = 0x0002;

        public const int LVW_FIRST = 0x1000;

        const int LVM_SETEXTENDEDLISTVIEWSTYLE = LVW_FIRST + 54;
        const int LVM_GETEXTENDEDLISTVIEWSTYLE = LVW_FIRST + 55;
        /// <summary>
        /// These style bits are ORed together in OnHandleCreated; header drag-drop and one-click
        /// activation are declared here but not applied there.
        /// </summary>
        public const int LVS_EX_GRIDLINES = 0x00000001;
        public const int LVS_EX_SUBITEMIMAGES = 0x00000002; // see LV_FLAG_SUBITEMIMAGES
        public const int LVS_EX_CHECKBOXES = 0x00000004;
        public const int LVS_EX_TRACKSELECT = 0x00000008; // track hot items when moving the pointer over them
        public const int LVS_EX_HEADERDRAGDROP = 0x00000010; // allow column drag/drop
        public const int LVS_EX_FULLROWSELECT = 0x00000020;    // applies to report mode only
        public const int LVS_EX_ONECLICKACTIVATE = 0x00000040; // enable one-click item activation

        const int LVM_GETCOLUMNORDERARRAY = (LVM_FIRST + 59);
        const int LVM_SCROLL = (LVM_FIRST + 20);

        /// <summary>
        /// Selects the horizontal bar when passed to GetScrollPos.
        /// </summary>
        const uint SB_HORZ = 0;
        /// <summary>
        /// Window message codes written in decimal and compared with Message.Msg in WndProc.
        /// </summary>
        const int WM_PAINT = 15;
        const int WM_HSCROLL = 276;
        const int WM_VSCROLL = 277;
        const int WM_NOTIFY = 78;
        /// <summary>
        /// Guards EndEditing against re-entry, for example a Leave event raised while the validator
        /// runs; a nested call only resets m_curSubInx.
        /// </summary>
        bool m_bEndEditing = false;
        /// <summary>
        /// True when the last KeyDown in the editor was Keys.ProcessKey, which an input method
        /// sends while composing; the next Return KeyUp is then consumed instead of committing the
        /// edit.
        /// </summary>
        private bool bProcessKeyPressed = false;

        #endregion

        #region structures and enumerations

        /// <summary>
        /// Overload used by Scroll, with the two deltas passed as wParam and lParam.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, int dx, int dy);


        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, ref LV_ITEM lParam);


        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern Int32 GetScrollPos(IntPtr windowhandle, Int32 bar);


        /// <summary>
        /// Pointer-sized overload used by GetColumnOrder and by the extended-style calls in
        /// OnHandleCreated.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(
                                                        IntPtr hWnd,
                                                        Int32 msg,
                                                        IntPtr wPar,
                                                        IntPtr lPar
                                                    );



        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, int len, ref int[] order);


        #endregion


        /// <summary>
        /// Stores the cell under a client point in m_curItem and m_curSubInx; OnItemDrag reads
        /// m_curSubInx, so the cell has to be captured before the drag begins.
        /// </summary>
        public void CaptureItemAt(int xposition, int yposition)
        {
            m_curSubInx = GetSubItemAt(xposition, yposition, out m_curItem);
        }

        /// <summary>
        /// Set by CaptureItemAt; a null row with column -1 means the point hit no row. EndEditing
        /// also sets the column index to 1.
        /// </summary>
        public ListViewItem m_curItem = null;
        public int m_curSubInx;
        private bool m_bRowDragDrop = true;
        /// <summary>
        /// Row dragging is switched on here, but AllowDrop stays unchanged until the
        /// AllowRowDragAndDrop setter runs.
        /// </summary>
        public aaEditableListView()
        {
            m_bRowDragDrop = true;
            m_bDeleteRowOnValidationFailure = false;
        }
        /// <summary>
        /// OnItemDrag puts this marker in the drag data, and drag enter and drag over accept a drop
        /// only when the text payload equals it, so drags from other sources are refused.
        /// </summary>
        const string DRAGDROPROW = "DragAndDropRow";

        /// <summary>
        /// The setter also changes AllowDrop, so the control stops receiving drag events while row
        /// dragging is off.
        /// </summary>
        public bool AllowRowDragAndDrop
        {
            [PermissionSet(SecurityAction.Demand, Name = "Execution")]
            [UIPermission(SecurityAction.Assert, Unrestricted = true)]
            set
            {
                m_bRowDragDrop = value;
                this.AllowDrop = value;
            }
            get
            {
                return m_bRowDragDrop;
            }
        }

        string m_SeqName;
        public string SeqName
        {
            set
            {
                m_SeqName = value;
            }
            get
            {
                return m_SeqName;
            }
        }
        /// <summary>
        /// When true, a rejected edit removes its row if the edited cell's stored text is still
        /// empty; the stored text is tested, not the rejected editor text.
        /// </summary>
        private bool m_bDeleteRowOnValidationFailure;
        public bool DeleteRowOnValidationFailure
        {
            get
            {
                return m_bDeleteRowOnValidationFailure;
            }
            set
            {
                m_bDeleteRowOnValidationFailure = value;
            }
        }
        // hide sorting
        public new SortOrder Sorting
        {
            // Any assigned order is replaced with SortOrder.None and the getter always reports
            // None, so items keep the order callers give them.
            set
            {
                base.Sorting = SortOrder.None;
            }
            get
            {
                return SortOrder.None;
            }
        }

        /// <summary>
        /// Only the first selected row is reported as the source; when several rows are selected,
        /// the others are not passed to MoveRow.
        /// </summary>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            base.OnDragDrop(e);

            if (AllowRowDragAndDrop == false) 
                return;
            // Drag event coordinates are screen coordinates.
            Point cp = PointToClient(new Point(e.X, e.Y));
            if (SelectedItems.Count == 0)
                return;
            
            ListViewItem dragToItem = this.GetItemAt(cp.X, cp.Y);
            // A drop on empty space below the last row does nothing.
            if (dragToItem == null)
                return;
            
            int dropIndex = dragToItem.Index;
            {

                if (MoveRow != null)
                    MoveRow(dropIndex, SelectedItems[0].Index);
            }
        }


        /// <summary>
        /// Sets the effect on every move so the cursor shows whether the row under the pointer can
        /// take a drop; a selected row, empty space or a drag from elsewhere shows no-drop.
        /// </summary>
        protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
        {
            if (AllowRowDragAndDrop == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            else
            {
                if (!e.Data.GetDataPresent(DataFormats.Text))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.
            Point cp = PointToClient(new Point(e.X, e.Y));
            // Get the node underneath the mouse.
            ListViewItem dragToItem =  GetItemAt(cp.X, cp.Y);

            if (dragToItem == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            foreach (ListViewItem item in SelectedItems)
            {
                // Dropping onto a selected row would move it onto itself, so the drop is refused;
                // EnsureVisible still scrolls so the user can drag past the visible edge.
                if (item.Index == dragToItem.Index)
                {
                    e.Effect = DragDropEffects.None;
                    dragToItem.EnsureVisible();
                    return;
                }
            }

            base.OnDragOver(e);

            // GetData with the string type fetches the text payload, and only the exact marker
            // gives a Move effect.
            if (((string)e.Data.GetData(DRAGDROPROW.GetType())).CompareTo(DRAGDROPROW) == 0)
            {
                e.Effect = DragDropEffects.Move;
                dragToItem.EnsureVisible();
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Applies the same acceptance test as OnDragOver but skips the row check, because the
        /// pointer can enter over any row.
        /// </summary>
        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            if (AllowRowDragAndDrop == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            else 
            {
                if (!e.Data.GetDataPresent(DataFormats.Text))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            base.OnDragEnter(e);
            
            if (((string)e.Data.GetData(DRAGDROPROW.GetType())).CompareTo(DRAGDROPROW) == 0)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Starts a drag only when the captured column index is 0, so a press over any other column
        /// starts no drag.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (AllowRowDragAndDrop == false)
                return;
            if (m_curSubInx == 0)
            {
                // DoDragDrop blocks until the drag ends; a drop on this list reaches OnDragDrop
                // during that call.
                this.DoDragDrop(DRAGDROPROW, DragDropEffects.Move);
            }
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Scroll and paint subscribers are raised after base processing, so they see the
            // already scrolled or painted state; with no subscriber the message goes to the
            // default handling at the end.
            if (m.Msg == WM_HSCROLL && OnHScroll != null)
            {
                base.WndProc(ref m);
                this.OnHScroll();
                return;
            }

            if (m.Msg == WM_VSCROLL && OnVScroll != null)
            {
                base.WndProc(ref m);
                this.OnVScroll();
                return;
            }

            if (m.Msg == WM_PAINT && CustomDraw != null)
            {
                base.WndProc(ref m);
                CustomDraw();
                return;
            }


            if (m.Msg == WM_NOTIFY)
            {
                // The lParam of WM_NOTIFY points at the notification header, and copying it into
                // NMHDR_ exposes the code to switch on.
                NMHDR_ nm = (NMHDR_)m.GetLParam(typeof(NMHDR_));

                switch (nm.code)
                {
                    case (int)HeaderControlNotifications.HDN_BEGINTRACKW:
                        if (HeaderBeginTrack != null)
                            HeaderBeginTrack();
                        break;

                    case (int)NotificationMessages.NM_CUSTOMDRAW:
                        break;

                    case (int)HeaderControlNotifications.HDN_ENDTRACKW:
                        break;

                    case (int)HeaderControlNotifications.HDN_ITEMCLICKW:
                        break;

                    // Raised as HeaderMouseUp whatever hwndFrom is, so any child that sends this
                    // code triggers it.
                    case (int)NotificationMessages.NM_FIRST - 16: // NM_RELEASEDCAPTURE
                        if (HeaderMouseUp != null)
                            HeaderMouseUp();

                        break;
                    default:
                        break;
                }

                // Notifications are always passed on, so the native control keeps its own header
                // and custom-draw handling.
                base.WndProc(ref m);
                return;
            }
            base.WndProc(ref m);

        }

        /// <summary>
        /// The deltas go straight to LVM_SCROLL; a zero return is only written to the console and
        /// is never thrown.
        /// </summary>
        public void Scroll(int dx, int dy)
        {

            if (SendMessage(this.Handle, LVM_SCROLL, dx, dy).ToInt32() == 0)
            {
                System.Console.WriteLine("Scroll failed");
            }
        }

        /// <summary>
        /// Walks the columns in display order from the row's left edge and adds widths until the
        /// running right edge passes x, then returns that column's Index. Example: columns 0, 1, 2
        /// with widths 80, 60, 50 shown in order [2,0,1] and the row starting at 0; x=100 passes
        /// 50, then falls below 130, giving column 0. Returns -1 with a null item when no row is
        /// hit, and also when x lies past the last column.
        /// </summary>
        public int GetSubItemAt(int xposition, int yposition, out ListViewItem item)
        {
            item = this.GetItemAt(xposition, yposition);
            if (item != null)
            {
                int[] colOrders = this.GetColumnOrder();
                Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
                int columnLeft = bounds.Left;
                for (int i = 0; i < colOrders.Length; i++)
                {
                    ColumnHeader h = Columns[colOrders[i]];
                    if (xposition < (columnLeft + h.Width))
                        return h.Index;
                    columnLeft += h.Width;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads the thumb position of the horizontal scroll bar from the native window.
        /// </summary>
        public int GetHScrollPos()
        {
            return aaEditableListView.GetScrollPos(this.Handle, (int)SB_HORZ);
        }

        /// <summary>
        /// Maps a column's alignment to the StringAlignment used for drawing text; any other value
        /// falls back to Near.
        /// </summary>
        public StringAlignment ConvertAlignment(HorizontalAlignment ha)
        {
            switch (ha)
            {
                case HorizontalAlignment.Center:
                    return StringAlignment.Center;
                case HorizontalAlignment.Left:
                    return StringAlignment.Near;
                case HorizontalAlignment.Right:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Near;

            }
        }


        /// <summary>
        /// Asks the native control to fill an unmanaged buffer of Columns.Count ints with the
        /// display order, copies it out, and frees the buffer on both paths. Entry i is the Index
        /// of the column shown at position i. Returns null when the message reports failure.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public int[] GetColumnOrder()
        {

            IntPtr pAlloc = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * this.Columns.Count);
            IntPtr res = SendMessage(this.Handle, LVM_GETCOLUMNORDERARRAY, new IntPtr(Columns.Count), pAlloc);


            if ((int)res == 0)
            {
                Marshal.FreeHGlobal(pAlloc);
                return null;
            }
            else
            {
                int[] order = new int[Columns.Count];
                Marshal.Copy(pAlloc, order, 0, Columns.Count);
                Marshal.FreeHGlobal(pAlloc);
                return order;
            }
        }

        /// <summary>
        /// Unlike GetSubItemBounds, sums the widths in Columns index order and ignores any display
        /// reordering; the row rectangle comes from GetItemRect. Example: widths 40, 60, 90 and
        /// column 2 give x = row X + 100 and width 90.
        /// </summary>
        public Rectangle GetBounds(int row, int column)
        {
            if (column >= this.Columns.Count)
            {
                return Rectangle.Empty;
            }
            else
            {
                Rectangle rec = GetItemRect(row);

                int i;
                int x = rec.X;
                for (i = 0; i < column; i++)
                {
                    x += Columns[i].Width;
                }
                rec.X = x;
                rec.Width = Columns[i].Width;
                return rec;
            }
        }

        // implement the editing control operation in our own

        public ListViewItem m_editItem = null;
        /// <summary>
        /// Row and column of the cell being edited; null and -1 when no edit is in progress, and
        /// EndEditing resets them together.
        /// </summary>
        public int m_editSubItem = -1;
        /// <summary>
        /// Non-null while an edit is active; EndEditing tests this first and does nothing when it
        /// is null.
        /// </summary>
        private Control _editingControl = null;

        /// <summary>
        /// Returns false without touching the editor when the row is null or the column index is
        /// past the last column; otherwise the editor stays visible and focused until EndEditing
        /// runs.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        [UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
        public bool StartEditing(Control c, ListViewItem Item, int SubItem, int offset)
        {
            if (Item == null || SubItem >= Columns.Count)
                return false;

            // Scrolls the row into view before the bounds are measured, then raises CustomDraw so
            // subscriber drawing is refreshed after the scroll.
            EnsureVisible(Item.Index);
            if (CustomDraw != null)
                CustomDraw();
            Rectangle ir = GetSubItemBounds(Item, SubItem);
            // Clips the cell to the list's width; a cell scrolled partly off the left keeps only
            // its visible part, so X=-30 with Width=100 becomes X=0 with Width=70.
            if (ir.X < 0)
            {
                ir.Width += ir.X;
                ir.X = 0;
            }
            if (ir.X + ir.Width > this.Width)
                ir.Width = this.Width - ir.Left;

            // Item bounds are given relative to the ListView.
            // Adjust the relative values here
            ir.Offset(this.Left, this.Top);
            // Moves the list-relative bounds into the parent's coordinates by adding Left and Top,
            // then by the screen offset between this list's parent and the editor's parent, so the
            // editor lands on the cell even inside another container; the editor must already have
            // a parent.
            Point origin = new Point(0, 0);
            Point myParentOffs = Parent.PointToScreen(origin);
            Point editorParentOffs = c.Parent.PointToScreen(origin);
            ir.Offset(myParentOffs.X - editorParentOffs.X, myParentOffs.Y - editorParentOffs.Y);

            // Insets the editor 3 + offset pixels from the left and 2 from the top and narrows it
            // by 1 + offset; with offset 20, a cell at X=100 with Width=80 gives X=123 and
            // Width=59.
            ir.X += 3 + offset;
            ir.Y += 2;
            ir.Width -= (1 + offset);

            // Rows taller than 19 lose 2 pixels and shorter rows get a height of 17, so 24 becomes
            // 22 and 16 becomes 17.
            if (ir.Height > 19)
                ir.Height -= 2;
            else
                ir.Height = 17;
            c.Bounds = ir;
            c.Text = Item.SubItems[SubItem].Text;
            c.Visible = true;
            c.BringToFront();
            c.Focus();
            _editingControl = c;
            // Handlers are attached on every start and removed in EndEditing with equal delegates,
            // so an editor reused for many edits does not collect duplicate subscriptions.
            _editingControl.Leave += new EventHandler(_editControl_Leave);
            _editingControl.KeyPress += new KeyPressEventHandler(_editControl_KeyPress);
            _editingControl.KeyDown += new KeyEventHandler(_editControl_KeyDown);
            _editingControl.KeyUp += new KeyEventHandler(_editControl_KeyUp);
            
            m_editItem = Item;
            m_editSubItem = SubItem;
            c.Focus();
            
            
            return true;
        }

       
        /// <summary>
        /// Records whether the key is the input-method ProcessKey before raising it as this list's
        /// own KeyDown, so KeyUp can tell a composition Enter from a commit Enter.
        /// </summary>
        void _editControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ProcessKey)
            {
                bProcessKeyPressed = true;
            }
            else
            {
                bProcessKeyPressed = false;
            }
            OnKeyDown(e);
        }

        /// <summary>
        /// With acceptChanges true, writes the editor text into the cell after validation; with
        /// false, copies the cell text back into the editor. In both cases the handlers are removed
        /// and the editor hidden before SubItemchanged is raised, and then the edit state is
        /// cleared.
        /// </summary>
        public void EndEditing(bool acceptChanges)
        {
            if (_editingControl == null)
                return;
            if (m_bEndEditing == true)
            {
                m_curSubInx = 1;
                return;
            }
            m_bEndEditing = true;
            if (acceptChanges)
            {
                if (ValidateControlValue != null)
                {
                    string strValue = _editingControl.Text;
                    // On rejection the cell keeps its old text, the editor is hidden and detached,
                    // and SubItemchanged is not raised.
                    if (ValidateControlValue(ref strValue) == false)
                    {
                        _editingControl.Leave -= new EventHandler(_editControl_Leave);
                        _editingControl.KeyPress -= new KeyPressEventHandler(_editControl_KeyPress);
                        _editingControl.KeyDown -= new KeyEventHandler(_editControl_KeyDown);
                        _editingControl.KeyUp -= new KeyEventHandler(_editControl_KeyUp);

                        _editingControl.Visible = false;
                        _editingControl = null;
                        if (m_bDeleteRowOnValidationFailure == true && string.IsNullOrEmpty(m_editItem.SubItems[m_editSubItem].Text))
                        {
                            this.Items.RemoveAt(m_editItem.Index);
                        }
                        m_editItem = null;
                        m_editSubItem = -1;
                        m_bEndEditing = false;

                        // Because the value is not 0, OnItemDrag starts no drag until
                        // CaptureItemAt runs again.
                        m_curSubInx = 1;
                        return;
                    }
                    // The validator's rewritten value replaces the editor text and is the value
                    // that gets stored.
                    _editingControl.Text = strValue;
                }
                m_editItem.SubItems[m_editSubItem].Text = _editingControl.Text;
            }
            else
            {
                _editingControl.Text = m_editItem.SubItems[m_editSubItem].Text;
            }
            _editingControl.Leave -= new EventHandler(_editControl_Leave);
            _editingControl.KeyPress -= new KeyPressEventHandler(_editControl_KeyPress);
            _editingControl.KeyDown -= new KeyEventHandler(_editControl_KeyDown);
            _editingControl.KeyUp -= new KeyEventHandler(_editControl_KeyUp);
            _editingControl.Visible = false;

            // Raised after the editor is hidden but before the edit fields are cleared, so
            // handlers can still read m_editItem and m_editSubItem.
            if (SubItemchanged != null)
                SubItemchanged(this, new SubItemChangedEventArgs(m_editItem.Index, m_editSubItem));

            _editingControl = null;
            m_editItem = null;
            m_editSubItem = -1;
            m_bEndEditing = false;
        }

        /// <summary>
        /// Uses the display order: starts at the row's left edge and adds the widths of the columns
        /// shown before the requested one. Example: columns 0, 1, 2 with widths 80, 60, 50 in order
        /// [2,0,1], and SubItem 1 gives left = row left + 130 and width 60. Throws for a column
        /// index not below the column count and for a null row.
        /// </summary>
        public Rectangle GetSubItemBounds
                        (ListViewItem Item, int SubItem)
        {
            int[] colOrders = GetColumnOrder();
            Rectangle subItemRect = Rectangle.Empty;

            if (SubItem >= colOrders.Length)
                throw new IndexOutOfRangeException("SubItem " +
                    SubItem + " out of range");
            if (Item == null)
                throw new ArgumentNullException("Item");
            // Get the bounds of the whole item
            Rectangle itemBounds = Item.GetBounds(ItemBoundsPortion.Entire);

            int left = itemBounds.Left;
            ColumnHeader col;
            int j = 0;
            for (; j < colOrders.Length; j++)
            {
                col = this.Columns[colOrders[j]];
                if (col.Index == SubItem)
                    break;
                left += col.Width;
            }
            subItemRect = new Rectangle(left, itemBounds.Top, Columns[colOrders[j]].Width, itemBounds.Height);

            return subItemRect;
        }
        /// <summary>
        /// Enter commits and Escape cancels, and then the key is raised as this list's KeyPress;
        /// EndEditing has already removed the KeyUp handler, so the same key does not end the edit
        /// a second time.
        /// </summary>
        private void _editControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;
            if (keyChar == 13)
            {
                EndEditing( true );
            }
            else if (keyChar == 27)
            {
                EndEditing( false );
            }
            OnKeyPress(e);
        }
        /// <summary>
        /// True only for Keys.Return.
        /// </summary>
        public bool IsAppliedEndKeyCode(Keys KeyCode)
        {
            if (
                KeyCode == Keys.Return
                )
                return true;
            return false;
        }

        public bool IsCancelEndKeyCode(Keys KeyCode)
        {
            if (KeyCode == Keys.Escape)
                return true;
            return false;
        }
        /// <summary>
        /// A Return that follows a ProcessKey KeyDown is swallowed and not forwarded; any other
        /// Return or Escape ends the edit, and then the key is raised as this list's KeyUp.
        /// </summary>
        void _editControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsAppliedEndKeyCode(e.KeyCode))
            {
                if (bProcessKeyPressed == false)
                    EndEditing(true);
                else
                {
                    bProcessKeyPressed = false;
                    return;
                }
            }
            if (IsCancelEndKeyCode(e.KeyCode))
            {
                EndEditing(false);
            }
            OnKeyUp(e);
        }

        /// <summary>
        /// Moving focus away commits, so clicking elsewhere keeps the typed value.
        /// </summary>
        private void _editControl_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        /// <summary>
        /// Reads the current extended style and ORs in the extra bits before writing it back, so
        /// styles set elsewhere are kept; doing this here applies them again whenever the handle is
        /// recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            Int32 dwStyle = (int)SendMessage(
                                                this.Handle,
                                                LVM_GETEXTENDEDLISTVIEWSTYLE,
                                                IntPtr.Zero,
                                                IntPtr.Zero
                                                ) | LVS_EX_GRIDLINES | LVS_EX_FULLROWSELECT |
                                                LVS_EX_SUBITEMIMAGES | LVS_EX_CHECKBOXES |
                                                LVS_EX_TRACKSELECT
                                                ;

            SendMessage(
                            this.Handle,
                            LVM_SETEXTENDEDLISTVIEWSTYLE,
                            IntPtr.Zero,
                            new IntPtr(dwStyle)
                        );

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The handler lists are cleared on every call, including the finalizer path, so the
        /// control lets go of its subscribers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            MoveRow = null;
            ValidateControlValue = null;
            OnHScroll = null;
            OnVScroll = null;
            CustomDraw = null;
            SubItemchanged = null;
            HeaderBeginTrack = null;
            HeaderMouseUp = null;
            
            if (disposing)
            {

                this.AllowDrop = false;
                // Image lists assigned to the control are only let go, as their owner may share
                // them with another control.
                if (this.SmallImageList != null)
                    this.SmallImageList = null;
                if (LargeImageList != null)
                    LargeImageList = null;
                if (this.StateImageList != null)
                    this.StateImageList = null;
            }

            base.Dispose(disposing);
        }
    }
}
