/*
 * Builds a window from the Calbelia UI extensions: a FramedControl holding a sortable list and a
 * scrolling tool bar. It shows the window and checks the tool bar's size, the layout of the
 * frame's buttons and sorting by column. A second test drives DialogBox by clicking a button or
 * closing the box as soon as it is shown. Two nested subclasses give the tests what they need: one
 * fills the inherited m_toolBarContainer with a real tool bar, and the other raises column clicks
 * directly and reads back a column's texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.UI.Extensions;
using Xunit;

namespace Calbelia.Tests
{
    public class ControlsTests
    {
        /// <summary>A main tool bar as the programs write them: a ToolBarEx in the scrolling row.</summary>
        private class TwoButtonToolBar : ScrollingToolBar
        {
            public readonly ToolBarEx ToolBar = new ToolBarEx();

            public TwoButtonToolBar()
            {
                ToolBar.Divider = false;
                ToolBar.Buttons.Add(new ToolBarButton("Open"));
                ToolBar.Buttons.Add(new ToolBarButton("Save"));
                m_toolBarContainer.Controls.Add(ToolBar);
            }
        }

        /// <summary>Clicks a column header through the list's own handler.</summary>
        private class ClickableListView : SortableListView
        {
            public void ClickColumn(int column)
            {
                // Calls the protected OnColumnClick, so the list's own sorting runs as if the
                // header had been clicked, with no mouse input.
                OnColumnClick(new ColumnClickEventArgs(column));
            }

            public string[] Column(int column)
            {
                string[] names = new string[Items.Count];
                // Reads the rows in their current order, so the array shows how the last sort
                // arranged them.
                for (int i = 0; i < Items.Count; i++)
                    names[i] = Items[i].SubItems[column].Text;
                return names;
            }
        }

        [Fact]
        public void FramedWindowWithToolBarShowsAndItsListSortsByTheClickedColumn()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(480, 320);
                FramedControl frame = new FramedControl();
                frame.Dock = DockStyle.Fill;
                // The 30-pixel top padding leaves room for the frame's title buttons; the layout
                // check below requires Button12 to end within it.
                frame.DockPadding.Top = 30;
                frame.DockPadding.Left = frame.DockPadding.Right = frame.DockPadding.Bottom = 7;
                frame.Title = "Documents";
                frame.Button11Style = FramedControl.ButtonStyleEnum.Previous;
                frame.Button12Style = FramedControl.ButtonStyleEnum.Next;
                frame.Button13Visible = false;
                frame.GroupButton2Visible = false;

                ClickableListView list = new ClickableListView();
                list.Dock = DockStyle.Fill;
                list.View = View.Details;
                list.Columns.Add("Name", 120, HorizontalAlignment.Left);
                list.Columns.Add("Pages", 60, HorizontalAlignment.Left);
                list.Items.Add(new ListViewItem(new string[] { "Minutes", "2" }));
                list.Items.Add(new ListViewItem(new string[] { "Agenda", "1" }));
                list.Items.Add(new ListViewItem(new string[] { "Notes", "3" }));
                // Column 1 defaults to descending, so its first click sorts 3, 2, 1 rather than 1,
                // 2, 3.
                list.DefaultColumnSortings[1] = SortOrder.Descending;
                SortOrder orderSeenBySubscriber = SortOrder.None;
                // Records the list's Sorting when ColumnClick fires, so the test can check that a
                // subscriber already sees the order chosen for that click.
                list.ColumnClick += delegate { orderSeenBySubscriber = list.Sorting; };

                TwoButtonToolBar toolBar = new TwoButtonToolBar();
                toolBar.Dock = DockStyle.Top;
                toolBar.Height = toolBar.ToolBarHeight;
                frame.Controls.Add(list);
                frame.Controls.Add(toolBar);
                form.Controls.Add(frame);

                form.Show();
                // Lets the shown form handle its pending layout messages, so the controls have
                // real sizes before UpdateSize measures the tool bar.
                Application.DoEvents();
                toolBar.UpdateSize();
                form.Refresh();

                Assert.True(toolBar.ActualToolBarWidth > 0);
                Assert.True(toolBar.ToolBarHeight > 0);
                Assert.True(frame.Button11.Visible && frame.Button12.Visible && !frame.Button13.Visible && !frame.Button21.Visible);
                Assert.True(frame.Button11.Right <= frame.Button12.Left && frame.Button12.Bottom <= 30);

                // The first click on column 0 sorts ascending (Agenda, Minutes, Notes); a second
                // click on the same column reverses that order.
                list.ClickColumn(0);
                Assert.Equal(new[] { "Agenda", "Minutes", "Notes" }, list.Column(0));
                list.ClickColumn(0);
                Assert.Equal(new[] { "Notes", "Minutes", "Agenda" }, list.Column(0));
                list.ClickColumn(1);
                Assert.Equal(SortOrder.Descending, orderSeenBySubscriber);
                Assert.Equal(new[] { "3", "2", "1" }, list.Column(1));

                form.Close();
            }
        }

        [Fact]
        public void DialogBoxReturnsThePressedButtonAndCancelWhenClosed()
        {
            using (DialogBox box = new DialogBox(SystemIcons.Application))
            {
                // Clicking Yes from the Shown handler ends the modal Show call, which then returns
                // the pressed button's result.
                box.Shown += delegate { box.Yes.PerformClick(); };
                Assert.Equal(DialogBoxResult.Yes,
                    box.Show("Delete the document 'Minutes'?", "Delete", DialogBoxButtons.YesYesToAllNoCancel));
            }
            using (DialogBox box = new DialogBox(null))
            {
                // Closing the box without pressing any button makes Show return Cancel; this box
                // also passes null as its icon.
                box.Shown += delegate { box.Close(); };
                Assert.Equal(DialogBoxResult.Cancel,
                    box.Show("Delete the document 'Minutes'?", "Delete", DialogBoxButtons.YesYesToAllNoCancel));
            }
        }
    }
}
