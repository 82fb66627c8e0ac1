/*
 * Shows a document's pages as a horizontal strip of thumbnails in a list view and raises
 * PageSelected when the user picks one with a click or with the Left or Right key. Each list item
 * carries its page in Tag, and its label is rebuilt from its position after every insert, remove
 * or move. Thumbnails are made lazily: each paint builds images only for the items then in view,
 * and appends them to the shared image list. Selection set by code is flagged so that it does not
 * change SomePageIsSelected. FilmStripCommandExecutor connects PageSelected to the command manager
 * under the FilmStripEvents.PageSelected event type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Notifications;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Preview;

using Calbelia.UI.Extensions;


namespace Calbelia.Pen.DocumentEditor
{
	public class FilmStrip : global::System.Windows.Forms.UserControl, IFilmStrip
	{
		private Calbelia.UI.Extensions.ListViewEx m_listView;
		private Calbelia.UI.Extensions.FramedControl m_framedControl;
		private System.Windows.Forms.ImageList m_largeImageList;

		private System.ComponentModel.IContainer components = null;

		protected bool m_dropOccured = false;
		protected DragDropEffects m_dropEffect = DragDropEffects.None;
		protected bool m_dragDropInitiated = false;
		/// <summary>
		/// Gates SelectedPageIndexes: while false, that getter returns no indexes even if items are
		/// selected. The constructor sets it to true, and user selection and clicks recompute it.
		/// </summary>
		private bool m_somePageIsSelected;

		/// <summary>
		/// True only while ProgrammaticallySelect changes an item's Selected state, so
		/// OnListViewSelectedIndexChanged can ignore the events this raises.
		/// </summary>
		private bool m_programmaticSelection = false;

		[NonSerialized()]
		private static Log Log = new Log();

		public FilmStrip(Calbelia.CommandManagement.ICommandManager commandManager)
		{
			// The executor is registered for the FilmStrip type, so PageSelected from any instance
			// can be routed to commands.
			commandManager.RegisterCommandExecutor(typeof(FilmStrip), new FilmStripCommandExecutor());

			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();

			// Replaces the thumbnail size read from resources in InitializeComponent;
			// GenerateImages, RefreshPage and GetPageIndexAt all use this size.
			m_largeImageList.ImageSize = new Size(110, 140);

			m_listView.View = System.Windows.Forms.View.LargeIcon;
			m_listView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			m_listView.PaintList += new NotificationHandler(OnListViewPaint);
			// The sorter keeps items in their current order, so it never reorders the pages.
			m_listView.ListViewItemSorter = new ItemComparer();

			m_framedControl.BorderStyle = FramedControl.BorderStyleEnum.NoBorder;
			m_framedControl.Button22Style = FramedControl.ButtonStyleEnum.wheeling;
			m_framedControl.Button21Visible = false;
			m_framedControl.GroupButton1Visible = false;

			SomePageIsSelected = true;

			Clear();
		}

		#region DELEGATES + EVENTS

		/// <summary>
		/// Key for the handler in the Events list of the base class, shared by the add and remove
		/// accessors and by RaiseSelectPageEvent.
		/// </summary>
		private static readonly object PAGE_SELECTED_EVENT = new object();

		public event Calbelia.Notifications.NotificationHandler PageSelected
		{
			add { base.Events.AddHandler( PAGE_SELECTED_EVENT, value ); }
			remove { base.Events.RemoveHandler( PAGE_SELECTED_EVENT, value ); }
		}

		#endregion Delegate and events

		#region UI Utils

		protected void RemovePage( int pageIndex )
		{
			m_listView.Items.RemoveAt( pageIndex );
		}

		protected void Insert( Calbelia.Pen.Ink.HandwrittenData.IPage page, int pageIndex )
		{
			global::System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
			item.Tag = page;
			// Labels are 1-based: the item at index 0 reads as the "Page" string followed by 1.
			item.Text = Resources.Manager.GetString("Page") + " " + (pageIndex + 1);

			// Mono sorts the list on each insert, by the Indexes of its last layout, which an insert in
			// the middle makes wrong: the item goes in unsorted, then the sorter (which keeps the order)
			// sorts the list laid out with it.
			IComparer sorter = m_listView.ListViewItemSorter;
			m_listView.ListViewItemSorter = null;
			m_listView.Items.Insert( pageIndex, item );
			m_listView.ListViewItemSorter = sorter;
		}

		protected void RegeneratePageNumbers()
		{
			for ( int i = 0; i < m_listView.Items.Count; ++i )
			{
				// Needed after each structural change: after page 2 of 4 is removed, the old third
				// and fourth items become pages 2 and 3.
				m_listView.Items[i].Text = Resources.Manager.GetString("Page") + " " + (i + 1);
			}
		}

		protected void SelectPage( int pageIndex )
		{
			for ( int i = 0; i < m_listView.Items.Count; ++i )
			{
				// deselect all the items first
				ProgrammaticallySelect( i, false );
				// then select the 'display' item only
				if ( i == pageIndex )
				{
					ProgrammaticallySelect( i, true );
				}
			}
		}

		/// <summary>
		/// Clearing the flag right after the change relies on SelectedIndexChanged being raised
		/// during the assignment to Selected.
		/// </summary>
		protected void ProgrammaticallySelect( int itemIndex, bool select )
		{
			m_programmaticSelection = true;
			m_listView.Items[itemIndex].Selected = select;
			m_programmaticSelection = false;

			if ( select )
			{
				// Scrolls only for selection, so deselecting a page never moves the view.
				m_listView.Items[ itemIndex ].EnsureVisible();
			}
		}

		#region Handwritten navigation

		/// <summary>
		/// Returning true for the arrow keys keeps them in this control rather than moving focus;
		/// base.IsInputKey is not called, so every other key returns false.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}

			return false;
		}

		#endregion Handwritten navigation

		#endregion UI Utils
		#region Export Functions

		#region Properties

		public bool ShowHeader
		{
			set{}
		}

		public void Clear()
		{
			m_listView.Items.Clear();
			m_largeImageList.Images.Clear();
		}

		public Button HideButton
		{
			get { return m_framedControl.Button22; }
		}

		public string Title
		{
            get { return m_framedControl.Title; }
			set 
			{ 
				// Only a non-empty title switches to the framed style, and null also counts as
				// non-empty here; an empty title leaves the current border style as it is.
				if (value != String.Empty)
				{
					m_framedControl.BorderStyle = FramedControl.BorderStyleEnum.FramedStyle;
				}
				m_framedControl.Title = value;
			}
		}

		/// <summary>
		/// Pages are returned in strip order, so index i of the array matches item i.
		/// </summary>
		public IPage[] AllPages
		{
			get
			{
				IPage[] pages = new IPage[m_listView.Items.Count];

				int pageIndex = 0;
				foreach(ListViewItem item in m_listView.Items)
				{
					pages[pageIndex] = (IPage)item.Tag;

					pageIndex ++;
				}

				return pages;
			}
		}


        public bool SomePageIsSelected
        {
            get { return m_somePageIsSelected; }
            set { m_somePageIsSelected = value; }
        }

		public int[] SelectedPageIndexes
		{
			get
			{
				if (!SomePageIsSelected)
				{
					return new int[0];
				}

				ArrayList indexes = new ArrayList();

                foreach (ListViewItem item in m_listView.Items)
                {
                    if (item.Selected)
                    {
                        indexes.Add(item.Index);
                    }
                }

				// Indexes come out in ascending item order, which RemoveSelectedPages depends on.
				return (int[]) indexes.ToArray(typeof(int));
			}

			set
			{
				// Items[index] throws for an index outside the list, so every value must name an
				// existing item; an empty list ignores the whole value.
				if ( m_listView.Items.Count == 0 )
				{
					return;
				}

				// unselect all the selected pages
				for ( int itemIndex = 0; itemIndex < m_listView.Items.Count; ++itemIndex )
				{
					ProgrammaticallySelect( itemIndex, false );
				}

				// select all the necessary pages
				foreach( int index in value )
				{
					// Because these changes are programmatic, SomePageIsSelected keeps its
					// previous value.
					ProgrammaticallySelect( index, true );
				}

				Invalidate();
			}
		}

		public IPage[] SelectedPages
		{
			get
			{
				// Read from the items, as SelectedPageIndexes does: Mono's SelectedItems still holds a
				// page just removed from the list.
				ArrayList pages = new ArrayList();
				// Unlike SelectedPageIndexes, this does not check SomePageIsSelected.
				foreach(ListViewItem item in m_listView.Items)
				{
					if (item.Selected)
					{
						pages.Add((IPage)item.Tag);
					}
				}

				return (IPage[]) pages.ToArray(typeof(IPage));
			}
		}

		#endregion Properties

		public void AddDocument( IDocument document )
		{
			foreach( IPage page in document.Pages )
			{
				AddPage( page );
			}
		}

		public void AddPage( IPage page )
		{
			InsertPage( page, m_listView.Items.Count );
		}

		public void InsertPage( IPage page, int index )
		{
			// index may equal Count, which appends the page after the last one.
			Require.IsTrue( index >= 0 && index <= m_listView.Items.Count );

			Insert( page, index );
			RegeneratePageNumbers();
		}

		public void RemoveSelectedPages()
		{
			int[] indexes = SelectedPageIndexes;
			// Removing from the highest index down keeps the lower indexes valid: with {1, 3}
			// selected, item 3 goes first, then item 1; removing item 1 first would shift the old
			// item 3 to index 2.
			for ( int i = indexes.Length - 1; i >= 0; --i )
			{
				RemovePage( indexes[i] );
			}

			RegeneratePageNumbers();

			Refresh();
		}

		public void MovePage( int initialPageIndex, int finalPageIndex )
		{
			Require.IsTrue( initialPageIndex >= 0 && initialPageIndex < m_listView.Items.Count );
			Require.IsTrue( finalPageIndex >= 0 && finalPageIndex < m_listView.Items.Count );
			Require.IsTrue( initialPageIndex != finalPageIndex );

			IPage page = (IPage) m_listView.Items[ initialPageIndex ].Tag;

			RemovePage( initialPageIndex );
			// finalPageIndex is applied to the list after the removal, so the page ends at that
			// index: moving 1 to 3 in five pages puts it at item 3. The new item has no image yet,
			// so the next paint makes its thumbnail again.
			Insert( page, finalPageIndex );
			RegeneratePageNumbers();
			
			Refresh();
		}

        /// <summary>
        /// Returns the index of the page given a point on the screen. 
        /// </summary>
        /// <param name="screenPoint">A point in screen coordinates.</param>
        /// <param name="insideItem">True if the screenPoint lies inside
        ///                          a page thumbnail.</param>
        /// <returns>The index of the page whose thumbnail contains the 
        /// <c>screenPoint</c>.</returns>
        public int GetPageIndexAt(Point screenPoint, out bool insideItem)
        {
            insideItem = false;

            // Item rectangles are in list-view client coordinates, so the screen point is
            // converted first.
            Point point = m_listView.PointToClient(screenPoint);

            foreach (ListViewItem item in m_listView.Items)
            {
                Rectangle rectangle = m_listView.GetItemRect(item.Index,
                    ItemBoundsPortion.Icon);

                // Centres a box of thumbnail size in the icon area: with an icon width of 130 and
                // a thumbnail width of 110, the box moves right by 10.
                rectangle.Offset(Math.Abs(rectangle.Width - 
                    m_largeImageList.ImageSize.Width) / 2, 0);
                rectangle.Size = m_largeImageList.ImageSize;

                if (rectangle.Contains(point))
                {
                    insideItem = true;
                    return item.Index;
                }
                else if (rectangle.X > point.X)
                {
                    return item.Index;
                }
            }

            // The point lies past every thumbnail, so the index is the end of the strip.
            return m_listView.Items.Count;
        }

		public int GetPageIndex( IPage page )
		{
			foreach ( ListViewItem item in m_listView.Items )
			{
				// Matches by reference, so an equal but separate page object is not found and
				// gives -1.
				if ( object.ReferenceEquals( item.Tag, page ) )
				{
					return item.Index;
				}
			}

			return -1;
		}

		public bool DropOccured
		{
			get { return m_dropOccured; }
			set { m_dropOccured = value; }
		}

		public DragDropEffects DropEffect
		{
			get { return m_dropEffect; }
			set { m_dropEffect = value; }
		}

		public bool DragDropInitiated
		{
			get { return m_dragDropInitiated; }
			set { m_dragDropInitiated = value; }
		}



		/// <summary>
		/// Out-of-range indexes are ignored; only the Tag changes, not the label or thumbnail.
		/// </summary>
		public void ReplacePage( int index, IPage page )
		{
			if ( index < m_listView.Items.Count && index >= 0)
			{
				m_listView.Items[index].Tag = page;
			}
		}

		public void RefreshUI( IDocument document )
		{
			// Clear also empties the image list, so every thumbnail is made again on the next
			// paint; a null document leaves the strip empty.
			Clear();
			if ( document != null )
			{
				AddDocument( document );
			}

			Invalidate();
		}

		public void RefreshPage( int index, DrawingManager drawingManager )
		{
			// Indexes outside the strip, including negative ones, are ignored.
			if ( index < 0 || index >= m_listView.Items.Count )
			{
				return;
			}

			ReplacePage( index, drawingManager.GraphicsPage.Page );
			int imageIndex = m_listView.Items[index].ImageIndex;
			// A thumbnail not yet generated is left for GenerateImages at the next paint; an
			// existing one is overwritten in place so its ImageIndex stays valid.
			if ( imageIndex != -1 )
			{
				m_largeImageList.Images[imageIndex] = ThumbnailMaker.MakeFilmStripThumbnail( 
					drawingManager, m_largeImageList.ImageSize );
			}
			
			Refresh();
		}

        #endregion Export Functions

		#region IFilmStrip

		bool IFilmStrip.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		DragDropEffects IFilmStrip.DoDragDrop(object data, System.Windows.Forms.DragDropEffects allowedEffects)
		{
			return DoDragDrop( data, allowedEffects );
		}

		#endregion IFilmStrip

		#region Events handlers

		/// <summary>
		/// The range is inclusive at both ends; items that already have an image are skipped, so
		/// repeated paints do not duplicate thumbnails.
		/// </summary>
		protected void GenerateImages( int first, int last )
		{
			for ( int itemIndex = first; itemIndex <= last; ++itemIndex )
			{
				ListViewItem item = m_listView.Items[ itemIndex ];
				if ( item.ImageIndex == -1 )
				{
					Image image = ThumbnailMaker.MakeFilmStripThumbnail( (IPage)item.Tag, m_largeImageList.ImageSize );
					m_largeImageList.Images.Add( image );
					// The image was just appended, so its index is the last one in the list.
					item.ImageIndex = m_largeImageList.Images.Count - 1;
				}
			}
		}

		private void OnListViewSelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (m_programmaticSelection)
            {
                return;
            }

			// Only user-driven changes update the flag, as programmatic ones return above.
			SomePageIsSelected = m_listView.SelectedItems.Count > 0;
		}

		private void OnListViewClick(object sender, System.EventArgs e)
		{
            SomePageIsSelected = m_listView.SelectedItems.Count > 0;

			if ( m_listView.SelectedItems.Count == 0 )
			{
				return;
			}

			// With several pages selected, the first selected item gives the page to report.
			RaiseSelectPageEvent( m_listView.SelectedItems[ 0 ].Index );
		}

		private void OnListViewKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Left and Right report a page; Up, Down and other keys go to this control's own
			// KeyUp handling.
			if ( e.KeyCode == Keys.Left || e.KeyCode == Keys.Right )
			{
				if ( m_listView.SelectedItems.Count == 0 )
				{
					return;
				}

				RaiseSelectPageEvent( m_listView.SelectedItems[ 0 ].Index );
			}
			else
			{
				OnKeyUp( e );
			}
		}

		protected virtual void OnListViewPaint(object sender, NotificationEventArgs e)
		{
			int firstVisibleItem = 0;
			int lastVisibleItem = 0;

			if (m_listView.Items.Count == 0)
			{
				return;
			}

			try
			{
				// Finds the first item whose rectangle overlaps the client area; if none overlaps,
				// the loop ends with the last item.
				for (int i = 0; i < m_listView.Items.Count; i ++)
				{
					Rectangle item = m_listView.GetItemRect(i);
					item.Intersect(m_listView.ClientRectangle);
					firstVisibleItem = i;
					if (!item.IsEmpty)
					{
						break;
					}
				}

				lastVisibleItem = firstVisibleItem;
				// Extends the range while items stay visible: if items 2 to 4 overlap the client
				// area, thumbnails are made for items 2, 3 and 4.
				for (int i = firstVisibleItem; i < m_listView.Items.Count; i ++)
				{
					Rectangle item = m_listView.GetItemRect(i);
					item.Intersect(m_listView.ClientRectangle);
					if (item.IsEmpty)
					{
						break;
					}
					lastVisibleItem = i;
				}

				GenerateImages( firstVisibleItem, lastVisibleItem );
			}
			catch (System.Exception ex)
			{
				// Errors are logged and not rethrown, so a failing thumbnail does not break
				// painting.
				Log.Error(ex);
			}
		}

		private void OnListViewMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// These handlers raise the list view's mouse and drag events again from this control,
			// so handlers on FilmStrip receive them.
			OnMouseDown( e );
		}

		private void OnListViewMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseMove( e );
		}

		private void OnListViewDragLeave(object sender, EventArgs e)
		{
			OnDragLeave( e );
		}

		private void OnListViewDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragOver( e );
		}

		private void OnListViewDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragDrop(e);
		}

		private void OnListViewDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragEnter( e );
		}

		#endregion Events handlers

		protected void RaiseSelectPageEvent( int pageIndex )
		{
			NotificationHandler handler = Events[ PAGE_SELECTED_EVENT ] as NotificationHandler;
			if ( handler != null )
			{	
				// The page index travels in NotificationEventArgs; handlers run before the list
				// view takes focus back.
				handler( this, new NotificationEventArgs( pageIndex ) );
			}
			m_listView.Focus();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer setup; the constructor runs after it and overrides the image size, view,
		/// alignment and frame settings read here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilmStrip));
			this.m_framedControl = new Calbelia.UI.Extensions.FramedControl();
			this.m_listView = new Calbelia.UI.Extensions.ListViewEx();
			this.m_largeImageList = new System.Windows.Forms.ImageList(components);
			this.m_framedControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_framedControl
			// 
			this.m_framedControl.AccessibleDescription = resources.GetString("m_framedControl.AccessibleDescription");
			this.m_framedControl.AccessibleName = resources.GetString("m_framedControl.AccessibleName");
			this.m_framedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_framedControl.Anchor")));
			this.m_framedControl.AutoScroll = ((bool)(resources.GetObject("m_framedControl.AutoScroll")));
			this.m_framedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMargin")));
			this.m_framedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMinSize")));
			this.m_framedControl.BackColor = System.Drawing.Color.Transparent;
			this.m_framedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_framedControl.BackgroundImage")));
			this.m_framedControl.Controls.Add(this.m_listView);
			this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
			this.m_framedControl.DockPadding.Bottom = 7;
			this.m_framedControl.DockPadding.Left = 7;
			this.m_framedControl.DockPadding.Right = 7;
			this.m_framedControl.DockPadding.Top = 30;
			this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
			this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
			this.m_framedControl.Icon = null;
			this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
			this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
			this.m_framedControl.Name = "m_framedControl";
			this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
			this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
			this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
			this.m_framedControl.Title = null;
			this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
			// 
			// m_listView
			// 
			this.m_listView.AccessibleDescription = resources.GetString("m_listView.AccessibleDescription");
			this.m_listView.AccessibleName = resources.GetString("m_listView.AccessibleName");
			this.m_listView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_listView.Alignment")));
			this.m_listView.AllowDrop = true;
			this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listView.Anchor")));
			this.m_listView.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(102)), ((System.Byte)(153)));
			this.m_listView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listView.BackgroundImage")));
			this.m_listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_listView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listView.Dock")));
			this.m_listView.Enabled = ((bool)(resources.GetObject("m_listView.Enabled")));
			this.m_listView.Font = ((System.Drawing.Font)(resources.GetObject("m_listView.Font")));
			this.m_listView.ForeColor = System.Drawing.Color.White;
			this.m_listView.FullRowSelect = true;
			this.m_listView.HideSelection = false;
			this.m_listView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listView.ImeMode")));
			this.m_listView.LabelWrap = ((bool)(resources.GetObject("m_listView.LabelWrap")));
			this.m_listView.LargeImageList = this.m_largeImageList;
			this.m_listView.Location = ((System.Drawing.Point)(resources.GetObject("m_listView.Location")));
			this.m_listView.Name = "m_listView";
			this.m_listView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listView.RightToLeft")));
			this.m_listView.Size = ((System.Drawing.Size)(resources.GetObject("m_listView.Size")));
			this.m_listView.TabIndex = ((int)(resources.GetObject("m_listView.TabIndex")));
			this.m_listView.Text = resources.GetString("m_listView.Text");
			this.m_listView.Visible = ((bool)(resources.GetObject("m_listView.Visible")));
			this.m_listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
			this.m_listView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
			this.m_listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
			this.m_listView.Click += new System.EventHandler(this.OnListViewClick);
			this.m_listView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
			this.m_listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
			this.m_listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
			this.m_listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListViewKeyUp);
			this.m_listView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
			// 
			// m_largeImageList
			// 
			this.m_largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_largeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_largeImageList.ImageSize")));
			this.m_largeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FilmStrip
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_framedControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FilmStrip";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_framedControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		class ItemComparer : IComparer
		{
			#region IComparer Members

			public int Compare( object x, object y )
			{
				// Never returns 0; for two different items, the one with the higher index sorts
				// after, so the sort keeps the current order.
				if ( ((ListViewItem)x).Index >= ((ListViewItem)y).Index )
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}

			#endregion IComparer Members
		}

	}

	public class FilmStripCommandExecutor : UserControlCommandExecutor
	{
		protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue( controlInstance != null, "controlInstance", typeof(ArgumentNullException) );
			Require.IsTrue( controlInstance is IFilmStrip );

			if ( eventType == FilmStripEvents.PageSelected )
			{
				IFilmStrip filmStrip = controlInstance as IFilmStrip;
			
				NotificationHandler handler = new NotificationHandler( OnPageSelected );
				// Delegates for the same method on the same target are equal, so removing first
				// keeps a second link from subscribing the handler twice.
				filmStrip.PageSelected -= handler;
				filmStrip.PageSelected += handler;
			}
			else
			{
				base.LinkEventHandlerForControlEventPair( controlInstance, eventType );
			}
		}
		
		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
		{
			Require.IsTrue( controlInstance != null, "controlInstance", typeof(ArgumentNullException) );
			Require.IsTrue( controlInstance is IFilmStrip );

			if ( eventType == FilmStripEvents.PageSelected )
			{
				IFilmStrip filmStrip = controlInstance as IFilmStrip;

				NotificationHandler handler = new NotificationHandler( OnPageSelected );
				// This removes the handler added by LinkEventHandlerForControlEventPair, because
				// the two delegates compare equal.
				filmStrip.PageSelected -= handler;
			}
			else
			{
				base.UnlinkEventHandlerForControlEventPair( controlInstance, eventType );
			}
		}

		protected virtual void OnPageSelected( object sender, NotificationEventArgs e )
		{
			Require.IsTrue( sender is IFilmStrip );
			// The event type passed here selects the PageSelected commands in the command manager.
			AttemptCommandExecution( sender, e, FilmStripEvents.PageSelected );
		}
	};

	public class FilmStripEvents
		:
		UserControlEvents
	{
		/// <summary>
		/// Protected, so instances come only from this class or derived ones, such as the value
		/// returned by PageSelected.
		/// </summary>
		protected FilmStripEvents( string eventName )
            :
			base( eventName )
		{} 

		public static FilmStripEvents PageSelected
		{
			get
			{
				// Looks up the value stored under the PAGE_SELECTED name and casts it to
				// FilmStripEvents.
				return (FilmStripEvents)TypeSafeEnum.GetValue( PAGE_SELECTED, typeof(FilmStripEvents) );
			}
		}
		private static string PAGE_SELECTED = "PageSelected";
	};
};
