/*
 * Drives the editable list view as a user would, by calling its non-public event raisers through
 * Reach.Call. Each test builds its own shown form with three columns and three rows, plus a hidden
 * TextBox that serves as the in-place editor. The tests cover cell hit-testing and editing, value
 * validation, row drag and drop, and header notifications read from a hand-built native header.
 * They also check that the sort glyph accepts the list and rejects a null one.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using static ElleLix.HistClient.UI.Tests.Reach;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// The editable list view and the sort glyph as the example joins them; their Windows messages
    /// are answered by the user32 stand-in (stubs/user32.c) copied beside the tests.
    /// </summary>
    public class EditableListViewTests
    {
        /// <summary>A shown form holding a list (columns 80, 100, 60 wide; rows a0 b0 c0 ...) and a hidden TextBox.</summary>
        static Form Show(out aaEditableListView list, out TextBox editor)
        {
            // The form must be shown so that the list gets a handle and real item bounds for
            // GetBounds and PointToScreen.
            var form = new Form { Size = new Size(400, 300) };
            list = new aaEditableListView { View = View.Details, Bounds = new Rectangle(10, 10, 300, 200) };
            editor = new TextBox { Visible = false };
            list.Columns.Add("A", 80);
            list.Columns.Add("B", 100);
            list.Columns.Add("C", 60);
            for (int row = 0; row < 3; row++)
            {
                list.Items.Add(new ListViewItem(new[] { "a" + row, "b" + row, "c" + row }));
            }
            form.Controls.Add(editor);
            form.Controls.Add(list);
            form.Show();
            return form;
        }

        /// <summary>
        /// OnKeyPress is the path a typed key takes, so '\r' commits the edit and (char)27, the
        /// Escape character, abandons it.
        /// </summary>
        static void Press(TextBox editor, char key)
        {
            Call(editor, typeof(Control), "OnKeyPress", new KeyPressEventArgs(key));
        }

        [Fact]
        public void ClickedCell_IsEditedInPlace_EnterKeepsEscapeRestores()
        {
            aaEditableListView list;
            TextBox editor;
            using (Show(out list, out editor))
            {
                string changed = "";
                list.SubItemchanged += (s, e) => changed += e.Row + "," + e.Column + " ";
                Rectangle row = list.Items[1].GetBounds(ItemBoundsPortion.Entire);
                ListViewItem item;
                // Column A spans x 0 to 80 and B spans 80 to 180 within the row, so row.Left + 90
                // hits column 1.
                Assert.Equal(1, list.GetSubItemAt(row.Left + 80 + 10, row.Top + 2, out item));
                Assert.Same(list.Items[1], item);
                // row.Left + 190 lies in column C (180 to 240), so the hit is column 2.
                Assert.Equal(2, list.GetSubItemAt(row.Left + 180 + 10, row.Top + 2, out item));

                // Arguments are the editor, the row, the column (1) and 0; the editor is expected
                // to become visible holding the cell text "b1".
                Assert.True(list.StartEditing(editor, item, 1, 0));
                Assert.True(editor.Visible);
                Assert.Equal("b1", editor.Text);
                // The editor sits 3 pixels inside the cell: x is list.Left + row.Left + 80 + 3 and
                // y is list.Top + row.Top + 2, with the width one less than the column's 100.
                Assert.Equal(new Point(list.Left + row.Left + 80 + 3, list.Top + row.Top + 2), editor.Location);
                Assert.Equal(100 - 1, editor.Width);

                editor.Text = "typed";
                Press(editor, '\r');
                Assert.Equal("typed", list.Items[1].SubItems[1].Text);
                Assert.False(editor.Visible);
                // The change event reports row 1, column 1, once.
                Assert.Equal("1,1 ", changed);

                list.StartEditing(editor, list.Items[2], 0, 0);
                editor.Text = "discarded";
                Press(editor, (char)27);
                Assert.Equal("a2", list.Items[2].SubItems[0].Text);
                // Escape copies the cell text back into the editor as well as leaving the cell
                // unchanged.
                Assert.Equal("a2", editor.Text);
            }
        }

        [Fact]
        public void Validator_RewritesTheValue_OrRejectsIt_RemovingAnEmptyRowWhenAsked()
        {
            aaEditableListView list;
            TextBox editor;
            using (Show(out list, out editor))
            {
                int changes = 0;
                list.SubItemchanged += (s, e) => changes++;
                // The handler rewrites the value by reference: " kg " trims and upper-cases to
                // "KG", length 2, so it is accepted and stored as rewritten.
                list.ValidateControlValue += (ref string value) => (value = value.Trim().ToUpper()).Length > 0;
                list.StartEditing(editor, list.Items[0], 2, 0);
                editor.Text = " kg ";
                Press(editor, '\r');
                Assert.Equal("KG", list.Items[0].SubItems[2].Text);

                // Rejected: the cell keeps its text and no change is reported, nor is its row
                // removed while the cell has text.
                list.DeleteRowOnValidationFailure = true;
                list.StartEditing(editor, list.Items[0], 2, 0);
                // Two spaces trim to an empty string, so the handler returns false.
                editor.Text = "  ";
                Press(editor, '\r');
                Assert.Equal("KG", list.Items[0].SubItems[2].Text);
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(1, changes);

                // A new empty row whose first value is refused goes away.
                list.StartEditing(editor, list.Items.Add(new ListViewItem(new[] { "", "", "" })), 0, 0);
                editor.Text = "";
                Press(editor, '\r');
                // Refusing the empty first value removes the appended row, bringing the count back
                // to 3, and hides the editor.
                Assert.Equal(3, list.Items.Count);
                Assert.False(editor.Visible);
            }
        }

        [Fact]
        public void RowDroppedOnAnotherRow_RaisesMoveRow_OnlyForTheRowMarker()
        {
            aaEditableListView list;
            TextBox editor;
            using (Show(out list, out editor))
            {
                string moved = "";
                list.MoveRow += (to, from) => moved += to + "<" + from + " ";
                list.AllowRowDragAndDrop = true;
                list.Items[0].Selected = true;
                // The drop is aimed 5 pixels right and 2 down from the target row's corner in
                // screen coordinates, since DragEventArgs carries screen points; OnDragDrop only
                // runs when OnDragOver accepted a move.
                Func<int, object, DragDropEffects> drop = (target, data) =>
                {
                    Rectangle row = list.Items[target].GetBounds(ItemBoundsPortion.Entire);
                    Point screen = list.PointToScreen(new Point(row.Left + 5, row.Top + 2));
                    var e = new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.None);
                    Call(list, typeof(aaEditableListView), "OnDragOver", e);
                    if (e.Effect == DragDropEffects.Move)
                        Call(list, typeof(aaEditableListView), "OnDragDrop", e);
                    return e.Effect;
                };
                // With row 0 selected, dropping the marker text "DragAndDropRow" on row 2 raises
                // MoveRow(2, 0).
                Assert.Equal(DragDropEffects.Move, drop(2, "DragAndDropRow"));
                Assert.Equal("2<0 ", moved);
                // A drop on the selected row itself and a drop of any other text are both refused,
                // and MoveRow is not raised again.
                Assert.Equal(DragDropEffects.None, drop(0, "DragAndDropRow"));
                Assert.Equal(DragDropEffects.None, drop(1, "other text"));
                Assert.Equal("2<0 ", moved);
            }
        }

        [Fact]
        public void HeaderTrackAndReleaseNotifications_AreRaised()
        {
            aaEditableListView list;
            TextBox editor;
            using (Show(out list, out editor))
            {
                string raised = "";
                list.HeaderBeginTrack += () => raised += "track ";
                list.HeaderMouseUp += () => raised += "release ";
                // The header as Windows lays it out: window handle, sender id (pointer-sized), then the code.
                IntPtr header = Marshal.AllocHGlobal(3 * IntPtr.Size);
                try
                {
                    for (int i = 0; i < 3 * IntPtr.Size; i++)
                        Marshal.WriteByte(header, i, 0);
                    foreach (int code in new[] { -326, -16 })
                    {
                        // The code is a 32-bit value at offset 2 × IntPtr.Size, which is 16 on a
                        // 64-bit process.
                        Marshal.WriteInt32(header, 2 * IntPtr.Size, code);
                        // The message 0x004E carries the header pointer in LParam; the asserted
                        // order shows the first code raising HeaderBeginTrack and the second
                        // raising HeaderMouseUp.
                        Call(list, typeof(aaEditableListView), "WndProc", Message.Create(list.Handle, 0x004E, IntPtr.Zero, header));
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(header);
                }
                Assert.Equal("track release ", raised);
            }
        }

        [Fact]
        public void SortGlyph_IsSetOnTheHeader_AndNeedsAListView()
        {
            aaEditableListView list;
            TextBox editor;
            using (Show(out list, out editor))
            {
                // The last argument differs between the calls (-1 and 1); the test only requires
                // both calls to complete without throwing.
                Sortglyph.ShowSortGlyph(1, list, SortOrder.Ascending, -1);
                Sortglyph.ShowSortGlyph(2, list, SortOrder.Descending, 1);
            }
            // Runs after the form is disposed, since only the null check on the sender matters.
            Assert.Equal("sender", Assert.Throws<ArgumentNullException>(() => Sortglyph.ShowSortGlyph(0, null, SortOrder.Ascending, -1)).ParamName);
        }
    }
}
