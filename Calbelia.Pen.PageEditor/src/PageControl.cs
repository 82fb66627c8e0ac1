/*
 * Shows one handwritten page through a DrawingManager and turns mouse and key input into
 * selection, drawing, stretching and comment-editing feedback. Construction runs Reset, the
 * designer setup and the paint styles, then registers a fixed set of commands, each built with
 * this control, in a CommandManager. When asked to, it binds those commands to this control's
 * mouse and key events. The mouse handlers only build short-lived feedback state (anchor point,
 * selected region, lasso and stroke paths, text box) and invalidate, while the accessors expose
 * that state. Painting layers the page, the tool feedback, the selection frame with its handles
 * and any dragged image. While no button is held, the mouse position can swap the user's tool for
 * drag-drop, comment editing or stretching, and read-only mode turns editing tools into None.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.Sdk ;
using Calbelia.Pen.Ink.HandwrittenData;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IComment = Calbelia.Pen.Ink.HandwrittenData.IComment;
using Calbelia;
using Calbelia.Win32.Constants;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.Pen.PageEditor
{
	using Pen = System.Drawing.Pen;

	public partial class PageControl : PreviewControl
	{
		#region SelectionToolEnum
		/// <summary>
		/// Tools the control can be in: m_userSelectionTool holds the one the user picked, and
		/// m_currentSelectionTool holds the one in effect under the mouse, which UpdateCurrentTool
		/// may switch to DragDrop, EditComment or Stretching.
		/// </summary>
		public enum SelectionToolEnum
		{
			None,
			Lasso,
			Rectangle,
			Point,
			TimeLine,
			Pen,
			Line,
			Text,
			DragDrop,
			EditComment,
			Stretching,
			// Tools the editor (Calbelia.Pen.DocumentEditor, Calbelia.Pen.Editor) and the organizer
			// (Calbelia.Pen.Organizer) choose; the page control has no mouse handling of its own for
			// the first five. The Input tools are the editor's names of Line, Text and Pen.
			Eraser,
			Highlighter,
			MultiSelect,
			SelectTimeSpan,
			TimeLineSelection,
			/// <summary>
			/// These aliases share the underlying values, so InputLine equals Line and any switch
			/// case on Line also handles InputLine.
			/// </summary>
			InputLine = Line,
			InputText = Text,
			InputUS = Pen
		};
		#endregion

		#region Stretching Direction Enum
		/// <summary>
		/// Which of the eight handles around the selection is under the mouse; UpdateCurrentTool
		/// sets it and SetCursor reads it to pick the resize cursor.
		/// </summary>
		public enum StretchingDirection 
		{
			North,
			South,
			East,
			West,
			NorthEast,
			SouthEast,
			SouthWest,
			NorthWest
		}
		#endregion


		#region data members
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Client point where the last left-button press started; it anchors rectangle, line and
		/// text-box drags.
		/// </summary>
		protected Point m_selectionPoint;
		/// <summary>
		/// Region being dragged out, in client coordinates; the SelectedRegion setter replaces it
		/// and repaints only the area that changed.
		/// </summary>
		protected Region m_selectedRegion;
		
		/// <summary>
		/// Tool in effect right now, which can differ from the user's choice while hovering over
		/// the selection frame, handles or comments.
		/// </summary>
		protected SelectionToolEnum m_currentSelectionTool;
		protected SelectionToolEnum m_userSelectionTool;
		protected Brush m_defaultRectSelectionBrush = new SolidBrush(Color.FromArgb(50,Color.Blue));


		/// <summary>
		/// Fill used in Paint for the rectangle and lasso selection feedback, set through
		/// RectSelectionBrush.
		/// </summary>
		protected Brush m_rectSelectionBrush;
		protected Pen m_defaultLassoSelectionPen = new Pen(Color.Red,3);

		protected Pen m_lassoSelectionPen;
		protected GraphicsPath m_lassoPath;
        
		/// <summary>
		/// Pen for the frame around the current selection; its width is also the thickness of the
		/// border band that UpdateCurrentTool treats as a drag-drop grip.
		/// </summary>
		protected Pen m_dragDropBoundingPen;

		/// <summary>
		/// Box dragged out with the Text tool, cleared on mouse down and after the comment dialog
		/// closes.
		/// </summary>
		protected RectangleF m_textBounds;

		protected Pen m_handlePen = new Pen(Color.Black,1);
		/// <summary>
		/// Hit boxes of the eight resize handles, filled by SetSelectionHandle during Paint and
		/// tested by UpdateCurrentTool, so they hold the positions from the latest paint.
		/// </summary>
		protected RectangleF m_handle_N;
		protected RectangleF m_handle_S;
		protected RectangleF m_handle_E;
		protected RectangleF m_handle_W;
		protected RectangleF m_handle_NE;
		protected RectangleF m_handle_SE;
		protected RectangleF m_handle_SW;
		protected RectangleF m_handle_NW;

		/// <summary>
		/// Copy of the page selection taken on mouse down while Stretching, exposed through
		/// SelectionBackUp.
		/// </summary>
		protected Selection m_selectionBackUp;
		protected StretchingDirection m_stretchingDirection;
	
		protected Pen m_drawingPen;
		/// <summary>
		/// Freehand or straight path being drawn with the Pen or Line tool, in client coordinates.
		/// </summary>
		protected GraphicsPath m_strokePath;
		protected Color m_commentColor;

		/// <summary>
		/// Scale in effect before the last Scale change; WndProc goes back to it when a
		/// Win32Exception escapes message handling.
		/// </summary>
		protected float m_lastValidScale = 1;
		/// <summary>
		/// Counts arrow KeyDown events since the last arrow KeyUp, so keyboard auto-repeat while a
		/// key is held gives 1, 2, 3 and so on.
		/// </summary>
		protected int m_arrowDownCounter = 0;
		/// <summary>
		/// While true, SetCursor shows the wait cursor whatever the tool.
		/// </summary>
		protected bool m_executingCommand = false;

		/// <summary>
		/// The image that is draggedImage
		/// </summary>
		protected Image m_draggedImage;

		/// <summary>
		/// Current position of the dragged image
		/// </summary>
		protected Point m_draggingPoint;

		/// <summary>
		/// Used for accurate displaying of the dragged image
		/// </summary>
		protected PointF m_dragOffset;

		/// <summary>
		/// Flags that indicates whether the drop operation occured
		/// </summary>
		protected bool m_dropOccured;

		
		protected bool m_dragDropInitiated;

		/// <summary>
		/// Holds the page being shown; the null checks in the mouse handlers and PreviewRatio, and
		/// the try blocks around it, cover the case where no page is associated.
		/// </summary>
		protected DrawingManager m_drawingManager;
		/// <summary>
		/// One logger shared by all instances, used for warnings and window-message errors.
		/// </summary>
		static protected Log t = new Log();
		#endregion

		#region Constructors - Initialisation routines
		/// <summary>
		/// Binds the commands to this control's own mouse and key events.
		/// </summary>
		public PageControl()
		{
			Initialize(true);
		}

		public PageControl(bool useInternalContexts)
		{
			Initialize(useInternalContexts);
		}

		/// <summary>
		/// Reset runs first, then the designer settings and event wiring, then user painting with
		/// double buffering and redraw on resize, and the commands last.
		/// </summary>
		public void Initialize(bool useInternalContexts)
		{
			Reset();

			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			InitializeCommandManager(useInternalContexts);
		}

		/// <summary>
		/// Builds a DrawingManager for the page, sets the client size to what Rescale returns for
		/// the current size, and repaints; any failure is rethrown as an ApplicationException
		/// naming the page, with the original as inner exception.
		/// </summary>
		public void AssociateDocument(IPage page)
		{
			Reset();
			try
			{
				m_drawingManager = new DrawingManager(page);
				this.ClientSize = this.DrawingManager.Rescale(this.ClientSize);
				Invalidate();
			}
			catch (Exception exception)
			{
				throw new ApplicationException("Failed to associate this page : " + page, exception);
			}
		}

		/// <summary>
		/// Same as the single-argument form, but wraps the page in a GraphicsPage with the given
		/// settings and passes the drawing context and background image on to the manager.
		/// </summary>
		public void AssociateDocument(IPage page, GraphicsPageSettings settings, DrawingContext drawingContext, Image backgroundImage)
		{
			Reset();
			try
			{
				GraphicsPage graphicsPage = new GraphicsPage(page, settings);
				m_drawingManager = new DrawingManager(graphicsPage, drawingContext, backgroundImage);
				this.ClientSize = this.DrawingManager.Rescale(this.ClientSize);
				Invalidate();
			}
			catch (Exception exception)
			{
				throw new ApplicationException("Failed to associate this page : " + page, exception);
			}
		}

		/// <summary>
		/// Registers Undo, Redo and the page commands under their names. Events are bound only when
		/// useInternalContexts is true; otherwise RegisterContexts, which is public and takes any
		/// ICommandManager, is left for the caller.
		/// </summary>
		protected void InitializeCommandManager(bool useInternalContexts)
		{
			m_commandManager = new CommandManager();

			#region predefined commands
			CommandManager.Commands.Add(new UndoCommand(PredefinedCommands.Undo));		// predefined command
			CommandManager.Commands.Add(new RedoCommand(PredefinedCommands.Redo));		// predefined command
			#endregion

			#region custom commands
			CommandManager.Commands.Add(new CommandSelectRegion(PageControlCommands.SelectRegion,this));
			CommandManager.Commands.Add(new CommandSelectPoint(PageControlCommands.SelectPoint,this));
			CommandManager.Commands.Add(new CommandDeleteSelection(PageControlCommands.DeleteSelection,this));
			CommandManager.Commands.Add(new CommandStretchSelection(PageControlCommands.StretchSelection,this));
			CommandManager.Commands.Add(new CommandAddStroke(PageControlCommands.AddStroke,this));
			CommandManager.Commands.Add(new CommandSetSelectionColor(PageControlCommands.SetSelectionColor,this));
			CommandManager.Commands.Add(new CommandSetSelectionStrokesWidth(PageControlCommands.SetSelectionStrokesWidth,this));
			CommandManager.Commands.Add(new CommandRotateSelection(PageControlCommands.RotateSelection,this));
			CommandManager.Commands.Add(new CommandRotatePage(PageControlCommands.RotatePage,this));
			CommandManager.Commands.Add(new CommandInflateSelection(PageControlCommands.InflateSelection,this));
			CommandManager.Commands.Add(new CommandRescalePage(PageControlCommands.RescalePage,this));
			CommandManager.Commands.Add(new CommandResizePage(PageControlCommands.ResizePage,this));
			CommandManager.Commands.Add(new CommandRotateResizePage(PageControlCommands.RotateResizePage,this));
			CommandManager.Commands.Add(new CommandSelectType(PageControlCommands.SelectType,this));
			CommandManager.Commands.Add(new CommandInvertSelection(PageControlCommands.InvertSelection,this));
			CommandManager.Commands.Add(new CommandSetAreaFilter(PageControlCommands.SetAreaFilter,this));
			CommandManager.Commands.Add(new CommandSetBounds(PageControlCommands.SetBounds,this));
			CommandManager.Commands.Add(new CommandTranslateSelection(PageControlCommands.TranslateSelection,this));
			CommandManager.Commands.Add(new CommandSelectTimeSpan(PageControlCommands.SelectTimeSpan,this));
			CommandManager.Commands.Add(new CommandDragSelection(PageControlCommands.DragSelection,this));
			CommandManager.Commands.Add(new CommandDropSelection(PageControlCommands.DropSelection,this));
			CommandManager.Commands.Add(new CommandAddComment(PageControlCommands.AddComment,this));
			CommandManager.Commands.Add(new CommandModifyComment(PageControlCommands.ModifyComment,this));
			CommandManager.Commands.Add(new CommandSelectComment(PageControlCommands.SelectComment,this));
			CommandManager.Commands.Add(new CommandSetSelectionFont(PageControlCommands.SetSelectionFont,this));
			CommandManager.Commands.Add(new CommandCopySelection(PageControlCommands.CopySelection,this));
			CommandManager.Commands.Add(new CommandPasteSelection(PageControlCommands.PasteSelection,this));
			CommandManager.Commands.Add(new CommandCutSelection(PageControlCommands.CutSelection,this));
			CommandManager.Commands.Add(new CommandSelectUserTool(PageControlCommands.SelectUserTool,this));
			CommandManager.Commands.Add(new CommandSetSelectionTextStyle(PageControlCommands.SetSelectionTextStyle,this));
			CommandManager.Commands.Add(new CommandSetDrawingPen(PageControlCommands.SetDrawingPen,this));
			CommandManager.Commands.Add(new CommandSetDrawingPenColor(PageControlCommands.SetDrawingPenColor,this));
			CommandManager.Commands.Add(new CommandSetDrawingPenWidth(PageControlCommands.SetDrawingPenWidth,this));
			CommandManager.Commands.Add(new CommandSetDefaultTextStyle(PageControlCommands.SetDefaultTextStyle,this));
			#endregion

			if(useInternalContexts == true)
				RegisterContexts(CommandManager,true);
		}

		/// <summary>
		/// Binds commands to events: the mouse-based ones always, the key-based ones only when
		/// includeKeyBoardBased is set. Each command is looked up by name, so it has to be
		/// registered already, as InitializeCommandManager does.
		/// </summary>
		public void RegisterContexts(ICommandManager commandManager, bool includeKeyBoardBased)
		{
			#region  Mouse Based Contexts
			// SelectRegion, StretchSelection and AddStroke all share the left-button MouseUp
			// trigger.
			commandManager.Commands[PageControlCommands.SelectRegion].InvocationContexts.Add(new DefaultMouseBasedInvocationContext(this,ControlEvents.MouseUp,MouseButtons.Left));
		
			commandManager.Commands[PageControlCommands.SelectPoint].InvocationContexts.Add(new CommandSelectPointInvocationContext(this,ControlEvents.MouseUp));

			commandManager.Commands[PageControlCommands.StretchSelection].InvocationContexts.Add(new DefaultMouseBasedInvocationContext(this,ControlEvents.MouseUp,MouseButtons.Left));

			commandManager.Commands[PageControlCommands.AddStroke].InvocationContexts.Add(new DefaultMouseBasedInvocationContext(this,ControlEvents.MouseUp,MouseButtons.Left));

			// Dragging is tied to MouseMove and dropping to the Drop drag-drop event, which
			// arrives because AllowDrop is set.
			commandManager.Commands[PageControlCommands.DragSelection].InvocationContexts.Add(new CommandDragSelectionInvocationContext(this,ControlEvents.MouseMove));

			commandManager.Commands[PageControlCommands.DropSelection].InvocationContexts.Add(new CommandDropSelectionInvocationContext(this,DragDropEvents.Drop));

			commandManager.Commands[PageControlCommands.AddComment].InvocationContexts.Add(new DefaultCommandInvocationContext(this,ControlEvents.MouseUp));

			commandManager.Commands[PageControlCommands.ModifyComment].InvocationContexts.Add(new DefaultCommandInvocationContext(this,ControlEvents.MouseUp));
			#endregion

			if (includeKeyBoardBased)
			{
				#region Key Based Contexts
				commandManager.Commands[PredefinedCommands.Undo].InvocationContexts.Add(new DefaultUndoCommandInvocationContext(commandManager,this,ControlEvents.KeyUp));
				commandManager.Commands[PredefinedCommands.Redo].InvocationContexts.Add(new DefaultRedoCommandInvocationContext(commandManager,this,ControlEvents.KeyUp)); 

				// Delete acts on KeyUp, while TranslateSelection listens on KeyDown, the same
				// event that raises ArrowDownCounter.
				commandManager.Commands[PageControlCommands.DeleteSelection].InvocationContexts.Add(new DefaultKeyBasedInvocationContext(this,ControlEvents.KeyUp,new KeyEventArgs(Keys.Delete)));
				commandManager.Commands[PageControlCommands.TranslateSelection].InvocationContexts.Add(new CommandTranslateSelectionInvocationContext(this,ControlEvents.KeyDown));

				commandManager.Commands[PageControlCommands.CopySelection].InvocationContexts.Add(new DefaultCopyCommandInvocationContext(this,ControlEvents.KeyUp));

				commandManager.Commands[PageControlCommands.PasteSelection].InvocationContexts.Add(new DefaultPasteCommandInvocationContext(this,ControlEvents.KeyUp));

				commandManager.Commands[PageControlCommands.CutSelection].InvocationContexts.Add(new DefaultCutCommandInvocationContext(this,ControlEvents.KeyUp));
				#endregion
			}
		}

		#region Designer generated code
		/// <summary>
		/// Reads the control's properties from resources and wires the paint, size, key and mouse
		/// handlers below; AllowDrop is set directly.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageControl));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AllowDrop = true;
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PageControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.SizeChanged += new System.EventHandler(this.PageControl_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PageControl_Paint);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PageControl_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PageControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PageControl_MouseMove);
			this.MouseLeave += new System.EventHandler(this.PageControl_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PageControl_MouseDown);

		}

		#endregion

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed when called from Dispose; the base class is
			// always called.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lets window messages through but catches Win32Exception. It logs the message id and sets
		/// Scale back to the value saved before the last Scale change.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			try
			{
				base.WndProc(ref message);
			}
			catch (Win32Exception w32Exception)
			{
				WindowMessage wm = (WindowMessage)message.Msg;
				t.ErrorId(wm,w32Exception);
				this.Scale = m_lastValidScale;
			}
		}
		#endregion

		#region accessors
		/// <summary>
		/// The setter stores a clone of the new region and invalidates the XOR of the old and new
		/// regions, which is the area that changed. For example, growing a 10x10 rectangle to 20x10
		/// repaints only the added 10x10 strip. Xor alters the old region object in place.
		/// </summary>
		public Region SelectedRegion
		{
			get
			{
				return m_selectedRegion;
			}
			set
			{
				Region reg = m_selectedRegion;
				m_selectedRegion = value.Clone();
				reg.Xor(m_selectedRegion);
				Invalidate(reg);
			}
		}
		public RectangleF TextBounds
		{
			get
			{
				return m_textBounds;
			}
		}
		public Point SelectionPoint
		{
			get
			{
				return m_selectionPoint;
			}
			set
			{
				m_selectionPoint = value;
			}
		}
		/// <summary>
		/// Stores a clone, so later changes to the caller's brush do not affect painting.
		/// </summary>
		public Brush RectSelectionBrush
		{
			get
			{
				return m_rectSelectionBrush;
			}
			set
			{
				m_rectSelectionBrush = (Brush)value.Clone();
			}
		}

		/// <summary>
		/// Setting the user tool also makes it the current tool at once; hovering may change the
		/// current tool later.
		/// </summary>
		public SelectionToolEnum UserSelectionTool
		{
			get
			{
				return m_userSelectionTool;
			}
			set
			{
				m_userSelectionTool = value;
				m_currentSelectionTool = value;
			}
		}

		public SelectionToolEnum CurrentSelectionTool
		{
			get
			{
				return m_currentSelectionTool;
			}
		}
		public Selection SelectionBackUp
		{
			get
			{
				return m_selectionBackUp;
			}
		}
		public PointF DragOffset
		{
			get
			{
				return m_dragOffset;
			}
			set
			{
				m_dragOffset = value;
			}
		}
		/// <summary>
		/// Paint draws this image at DraggingPoint while both are set; ResetDragInfo clears both.
		/// </summary>
		public Image DraggedImage
		{
			get
			{
				return m_draggedImage;
			}
			set
			{
				m_draggedImage = value;
			}
		}
		public Point DraggingPoint
		{
			get
			{
				return m_draggingPoint;
			}
			set
			{
				m_draggingPoint = value;
			}
		}

		public bool DropOccured
		{
			get
			{
				return m_dropOccured;
			}
			set
			{
				m_dropOccured = value;
			}
		}

		public bool DragDropInitiated
		{
			get
			{
				return m_dragDropInitiated;
			}
			set
			{
				m_dragDropInitiated = value;
			}
		}
		public Color CommentColor
		{
			get
			{
				return m_commentColor;
			}
			set
			{
				m_commentColor = value;
			}
		}
		#endregion	

		#region Drawing Manager
		/// <summary>
		/// Replacing the manager sets the client size to its Rescale of the current size and
		/// repaints. A failing Rescale, for example with a null manager, is ignored so the repaint
		/// still happens.
		/// </summary>
		public DrawingManager DrawingManager
		{
			get
			{
				return m_drawingManager;
			}
			set
			{
				m_drawingManager = value;

				try
				{
					this.ClientSize = m_drawingManager.Rescale(this.ClientSize);
				}
				catch
				{
				}
				Invalidate();
			}
		}
		/// <summary>
		/// The getter falls back to Page0 when there is no manager. The setter rotates the page and
		/// then sets Size to the rotated drawing size times the scale, rounded up; for example
		/// 210.4 x 297 at scale 2 gives 421 x 594. Failures are logged as warnings.
		/// </summary>
		public OrientationType RotationAngle
		{
			get
			{
				
				try
				{
					return DrawingManager.RotationAngle;
				}
				catch
				{
					return OrientationType.Page0;
				}
			}
			set
			{
				try
				{
					DrawingManager.RotationAngle = value;
					this.Size = Size.Ceiling(new SizeF(DrawingManager.CurrentDrawingSize.Width*DrawingManager.Scale,DrawingManager.CurrentDrawingSize.Height*DrawingManager.Scale));
				}
				catch (Exception exception)
				{
					t.Warning(exception);
				}
			}
		}
		#endregion

		#region Pens

		public Pen LassoSelectionPen
		{
			get
			{
				return m_lassoSelectionPen;
			}
			set
			{
				m_lassoSelectionPen = value;
			}
		}

		public GraphicsPath LassoPath
		{
			get
			{
				return m_lassoPath;
			}
			set
			{
				m_lassoPath = value;
			}
		}

		/// <summary>
		/// Rejects null through Require and forces round caps and joins on the pen. The caller's
		/// pen object is kept and modified, not copied.
		/// </summary>
		public Pen DrawingPen
		{
			get
			{
				return m_drawingPen;
			}
			set
			{
				Require.IsTrue(value!=null,"Failed to set a null drawing pen!");
				m_drawingPen = value;
				m_drawingPen.StartCap = LineCap.Round;
				m_drawingPen.EndCap = LineCap.Round;
				m_drawingPen.LineJoin = LineJoin.Round;
			}
		}

		public GraphicsPath StrokePath
		{
			get
			{
				return m_strokePath;
			}
			set
			{
				m_strokePath = value;
			}
		}
		#endregion

		#region Scaling

		public int ArrowDownCounter
		{
			get
			{
				return m_arrowDownCounter;
			}
		}

		/// <summary>
		/// The getter returns 1 when the manager is missing. The setter saves the old scale in
		/// m_lastValidScale before applying the new one, then sets the client size to the drawing
		/// size times the new scale, rounded up; for example 100.2 x 50 at scale 1.5 gives 151 x
		/// 75.
		/// </summary>
		public float Scale
		{
			get
			{
				try
				{
					return this.DrawingManager.Scale;
				}
				catch
				{
					return 1;
				}
			}
			set
			{
				try
				{
					m_lastValidScale = this.DrawingManager.Scale;
					DrawingManager.Scale = value;
					this.ClientSize = Size.Ceiling(new SizeF(DrawingManager.CurrentDrawingSize.Width*value,DrawingManager.CurrentDrawingSize.Height*value));
				}
				catch (Exception exception)
				{
					t.Warning(exception);
				}
			}
		}
		#endregion
		public bool ExecutingCommand
		{
			get
			{
				return m_executingCommand;
			}
			set
			{
				m_executingCommand = value;
			}
		}

		#region Commands
		protected CommandManager m_commandManager;
		public CommandManager CommandManager
		{
			get
			{
				return m_commandManager;
			}
		}

		/// <summary>
		/// Returns null when there is no command manager.
		/// </summary>
		public AbstractCommand GetCommand(string command)
		{
			if(CommandManager == null)
				return null;
			return CommandManager.GetCommand(command);
		}

		#endregion

		#region event handling
		#region Mouse & Key Events

		/// <summary>
		/// The draw order sets the layering: page, tool feedback, selection frame and handles, then
		/// the dragged image on top. Any exception is logged as a warning and painting stops at
		/// that step.
		/// </summary>
		private void PageControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				// 1. draw the page
				m_drawingManager.Draw(e.Graphics,Extractor.StrokesFilterType.AllStrokes);

				// 2. reset the transformation
				e.Graphics.ResetTransform();

				// 3. draw the selction rectangle (available for selection tools)
				switch(m_currentSelectionTool)
				{
					case SelectionToolEnum.Rectangle:
						e.Graphics.FillRegion(RectSelectionBrush,SelectedRegion);
						break;
					case SelectionToolEnum.Lasso:
						e.Graphics.DrawPath(LassoSelectionPen,LassoPath);
						e.Graphics.FillRegion(RectSelectionBrush,new Region(LassoPath));
						break;
					// The pen width is multiplied by the drawing scale so the preview matches the
					// stroke at the current zoom; for example width 2 at scale 1.5 draws 3.
					// Cloning keeps DrawingPen itself unchanged.
					case SelectionToolEnum.Pen:
						Pen p = (Pen)DrawingPen.Clone();
						p.Width = DrawingManager.Scale*p.Width;
						e.Graphics.DrawPath(p,StrokePath);
						break;
					case SelectionToolEnum.Line:
						Pen p2 = (Pen)DrawingPen.Clone();
						p2.Width = DrawingManager.Scale*p2.Width;
						e.Graphics.DrawPath(p2,StrokePath);
						break;
					case SelectionToolEnum.Text:
						e.Graphics.DrawRectangle(System.Drawing.Pens.Black,Rectangle.Ceiling(m_textBounds));
						break;
				}





				// 4. manage current selection display
				if (!DrawingManager.Selection.BoundingRect.IsEmpty)
				{
					// The frame path is widened by the frame pen and then drawn with it, giving a
					// border thicker than the pen alone. SetSelectionHandle places the handles
					// from the same rect, and UpdateCurrentTool later hit-tests them.
					RectangleF rect = DrawingManager.GetSelectedRect();
					GraphicsPath p = new GraphicsPath();
					p.AddRectangle(rect);

					p.Widen(m_dragDropBoundingPen);
					e.Graphics.DrawPath(m_dragDropBoundingPen,p);

					SetSelectionHandle(rect);

					e.Graphics.DrawRectangle(m_handlePen,m_handle_N.X,m_handle_N.Y,m_handle_N.Width,m_handle_N.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_S.X,m_handle_S.Y,m_handle_S.Width,m_handle_S.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_E.X,m_handle_E.Y,m_handle_E.Width,m_handle_E.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_W.X,m_handle_W.Y,m_handle_W.Width,m_handle_W.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_NE.X,m_handle_NE.Y,m_handle_NE.Width,m_handle_NE.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_SE.X,m_handle_SE.Y,m_handle_SE.Width,m_handle_SE.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_SW.X,m_handle_SW.Y,m_handle_SW.Width,m_handle_SW.Height);
					e.Graphics.DrawRectangle(m_handlePen,m_handle_NW.X,m_handle_NW.Y,m_handle_NW.Width,m_handle_NW.Height);
				}

				// 5. manage drop display
				if (m_draggedImage != null && m_draggingPoint != Point.Empty)
				{
					e.Graphics.DrawImage(m_draggedImage,m_draggingPoint);
				}
			}
			catch (Exception exception)
			{
				t.Warning(exception);
			}
		}

		private void PageControl_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure, for example when no manager is present, is ignored, and the control
				// still repaints.
				this.ClientSize = this.DrawingManager.Rescale(this.ClientSize);
			}
			catch
			{
			}
			Invalidate();
		}

		/// <summary>
		/// Acts only on the left button and only when a page is present. Stretching keeps the
		/// selection and saves a clone of it. Any other tool starts fresh feedback: the region is
		/// cleared, the lasso and stroke paths start at the press point, and the text box is
		/// cleared.
		/// </summary>
		public void PageControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//prevents all actions when invalid initialization
			if ( e.Button != MouseButtons.Left || DrawingManager == null)
				return;

			switch(m_currentSelectionTool)
			{
				case SelectionToolEnum.Stretching:
					SelectionPoint = new Point(e.X,e.Y);
					m_selectionBackUp = DrawingManager.Selection.Clone();
					break;
				default:
					SelectionPoint = new Point(e.X,e.Y);
					// MakeEmpty changes the region in place instead of going through the setter,
					// so the full Invalidate below handles the repaint.
					SelectedRegion.MakeEmpty();
					LassoPath = new GraphicsPath();
					LassoPath.AddLines(new Point[]{SelectionPoint});
					StrokePath = new System.Drawing.Drawing2D.GraphicsPath();
					StrokePath.AddLines(new Point[]{SelectionPoint});
					m_textBounds = RectangleF.Empty;

					Invalidate();
					break;
			}
		}
		/// <summary>
		/// With no button pressed, only hover handling runs: UpdateCurrentTool re-evaluates the
		/// tool and cursor. With the left button, the current tool's feedback grows and, where
		/// possible, only the area it covers is invalidated.
		/// </summary>
		public void PageControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (DrawingManager == null)
				return;
			if (e.Button == MouseButtons.None)
			{
				UpdateCurrentTool(new Point(e.X,e.Y));
				return;
			}

			if (e.Button!= MouseButtons.Left)
				return;

			switch(m_currentSelectionTool)
			{
				// The bounds of the line from the anchor to the cursor give a rectangle whatever
				// the drag direction. For example, anchor (50,40) and cursor (20,70) give x 20, y
				// 40, width 30, height 30.
				case SelectionToolEnum.Rectangle:
					GraphicsPath path = new GraphicsPath();
					path.AddLine(e.X,e.Y,SelectionPoint.X,SelectionPoint.Y);
					RectangleF r = path.GetBounds();
					SelectedRegion = new Region(r);
					break;
				case SelectionToolEnum.Lasso:
					LassoPath.AddLines(new Point[]{new Point(e.X,e.Y)});
                    SelectedRegion = new Region(LassoPath);
					// Invalidates the lasso bounds widened by the lasso pen, so the outline is
					// repainted in full.
					Invalidate(new Region(LassoPath.GetBounds(new Matrix(),LassoSelectionPen)));
					break;
				case SelectionToolEnum.Pen:
					StrokePath.AddLines(new Point[]{new Point(e.X,e.Y)});
					Pen p = (Pen) DrawingPen.Clone();
					p.Width = DrawingManager.Scale*p.Width;
					Invalidate(new Region(StrokePath.GetBounds(new Matrix(),p)));
					break;
				// The bounds are taken after adding the new point to the old segment, so they
				// cover both the old line and the new one from the anchor to the cursor. The path
				// is then rebuilt as that single new segment, and invalidating those bounds erases
				// the old line and draws the new one.
				case SelectionToolEnum.Line:
					StrokePath.AddLines(new Point[]{new Point(e.X,e.Y)});
					Pen p2 = (Pen) DrawingPen.Clone();
					p2.Width = DrawingManager.Scale*p2.Width;
					Region r2 = new Region(StrokePath.GetBounds(new Matrix(),p2));
					StrokePath = new GraphicsPath();
					StrokePath.AddLines(new Point[]{SelectionPoint,new Point(e.X,e.Y)});
					Invalidate(r2);
					break;
				case SelectionToolEnum.Stretching:
					StretchSelection(new Point(e.X,e.Y));
					break;
				case SelectionToolEnum.Text:
					// The text box is the rectangle spanned by the anchor and the cursor, the same
					// way as for the Rectangle tool.
					GraphicsPath p3 = new GraphicsPath();
					p3.AddLine(e.X,e.Y,SelectionPoint.X,SelectionPoint.Y);
					m_textBounds = p3.GetBounds();
					Invalidate();
					break;
				default:
					break;

			}
		}

		/// <summary>
		/// Arrow-key auto-repeat raises KeyDown repeatedly, so this counts how long the key has
		/// been held; errors are swallowed.
		/// </summary>
		private void PageControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				switch(e.KeyCode)
				{
					case Keys.Left:
					case Keys.Right:
					case Keys.Up:
					case Keys.Down:
					{
						m_arrowDownCounter++;
						break;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Releasing any arrow key sets the hold counter back to zero.
		/// </summary>
		private void PageControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				switch(e.KeyCode)
				{
					case Keys.Left:
					case Keys.Right:
					case Keys.Up:
					case Keys.Down:
					{
						m_arrowDownCounter = 0;
						break;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Leaving the control drops any hover-driven tool back to the user's choice, then applies
		/// the read-only downgrade; the cursor is not updated here.
		/// </summary>
		private void PageControl_MouseLeave(object sender, System.EventArgs e)
		{
			m_currentSelectionTool = m_userSelectionTool;
			SetReadOnlyTool();
		}
		#endregion
		#endregion

		#region Public Methods
		/// <summary>
		/// Changing the bounds changes the drawing size, so the control is rescaled and repainted.
		/// </summary>
		public void ModifyBounds(DrawingContext.BoundsType bounds)
		{
			DrawingManager.Bounds = bounds;
			this.ClientSize = DrawingManager.Rescale(this.ClientSize);
			Invalidate();
		}

		/// <summary>
		/// New settings can change the page's bounds, so they are recalculated before rescaling and
		/// repainting.
		/// </summary>
		public void ModifyGraphicsSettings(GraphicsPageSettings settings)
		{
			DrawingManager.GraphicsPage.Settings = settings;
			DrawingManager.CalculateBounds();
			this.ClientSize = DrawingManager.Rescale(this.ClientSize);
			Invalidate();
		}

		/// <summary>
		/// Refreshes the page data and bounds, then sets the client size to the drawing size times
		/// the current Scale, rounded up; unlike the other resize methods it does not invalidate.
		/// </summary>
		public void UpdateSize()
		{
			DrawingManager.GraphicsPage.Update();
			DrawingManager.CalculateBounds();

			this.ClientSize = Size.Ceiling(new SizeF(DrawingManager.CurrentDrawingSize.Width*Scale,DrawingManager.CurrentDrawingSize.Height*Scale));
		}

		
		/// <summary>
		/// Clears what Paint uses to draw the dragged image.
		/// </summary>
		public void ResetDragInfo()
		{
			m_draggedImage = null;
			m_draggingPoint = Point.Empty;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// ExecutingCommand overrides every tool with the wait cursor. Opposite corner handles
		/// share a diagonal cursor, and Eraser, Highlighter, MultiSelect, SelectTimeSpan and
		/// TimeLineSelection leave the cursor unchanged.
		/// </summary>
		protected void SetCursor()
		{
			if(ExecutingCommand)
			{
				this.Cursor = Cursors.WaitCursor;
				return;
			}
			switch(m_currentSelectionTool)
			{
				case SelectionToolEnum.DragDrop:
					this.Cursor = Cursors.SizeAll;
					break;
				case SelectionToolEnum.Lasso:
					this.Cursor = Calbelia.Pen.Resources.LassoCursor;
					break;
				case SelectionToolEnum.Point:
					this.Cursor = Cursors.Arrow;
					break;
				case SelectionToolEnum.Rectangle:
					this.Cursor = Cursors.Cross;
					break;
				case SelectionToolEnum.Pen :
					this.Cursor = Calbelia.Pen.Resources.StrokeCursor;
					break;
				case SelectionToolEnum.Line :
					this.Cursor = Calbelia.Pen.Resources.LineCursor;
					break;
				case SelectionToolEnum.Text:
					this.Cursor = Cursors.Cross;
					break;
				case SelectionToolEnum.EditComment:
					this.Cursor = Calbelia.Pen.Resources.TextCursor;
					break;
				case SelectionToolEnum.Stretching:
					switch(m_stretchingDirection)
					{
						case StretchingDirection.North:
							this.Cursor = Cursors.SizeNS;
							break;
						case StretchingDirection.South:
							this.Cursor = Cursors.SizeNS;
							break;
						case StretchingDirection.East:
							this.Cursor = Cursors.SizeWE;
							break;
						case StretchingDirection.West:
							this.Cursor = Cursors.SizeWE;
							break;
						case StretchingDirection.NorthEast:
							this.Cursor = Cursors.SizeNESW;
							break;
						case StretchingDirection.SouthEast:
							this.Cursor = Cursors.SizeNWSE;
							break;
						case StretchingDirection.SouthWest:
							this.Cursor = Cursors.SizeNESW;
							break;
						case StretchingDirection.NorthWest:
							this.Cursor = Cursors.SizeNWSE;
							break;
					}
					break ;
				case SelectionToolEnum.None :
				case SelectionToolEnum.TimeLine :
					this.Cursor = Cursors.No;
					break;
			}
		}

		/// <summary>
		/// Starts from the user's tool on each call, so a hover state never sticks. Inside the
		/// selection rect, the border band as wide as the frame pen gives DragDrop, and an interior
		/// point over a comment gives EditComment. For example, with pen width 4 and rect
		/// (100,100,200,100), the inner rect is (104,104,192,92), so point (102,150) is on the
		/// border. The handle tests then run in the order N, S, E, W, NE, SE, SW, NW, and each
		/// match overrides the ones before it.
		/// </summary>
		protected void UpdateCurrentTool(Point point)
		{
			m_currentSelectionTool = m_userSelectionTool;


			if (DrawingManager.Selection.IsEmpty)
			{
				SetReadOnlyTool();
				SetCursor();
				return;
			}
			
			RectangleF bounds = DrawingManager.GetSelectedRect();



			if (bounds.Contains(point))
			{
				bounds.Offset(m_dragDropBoundingPen.Width,m_dragDropBoundingPen.Width);
				bounds.Width -= 2*m_dragDropBoundingPen.Width;
				bounds.Height -= 2*m_dragDropBoundingPen.Width;
				if (!bounds.Contains(point))
				{
					// border selected
					m_currentSelectionTool = SelectionToolEnum.DragDrop;
				}
				else
				{
					// center selected
					// is there a comment at point?
					if (DrawingManager.GetComment(point) != null)
						m_currentSelectionTool = SelectionToolEnum.EditComment;
				}
			}

			if (m_handle_N.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;
				m_stretchingDirection = StretchingDirection.North;
			}
			if (m_handle_S.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.South;
			}
			if (m_handle_E.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;
				m_stretchingDirection = StretchingDirection.East;
			}
			if (m_handle_W.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.West;
			}
			if (m_handle_NE.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.NorthEast;
			}
			if (m_handle_SE.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.SouthEast;
			}
			if (m_handle_SW.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.SouthWest;
			}
			if (m_handle_NW.Contains(point))
			{
				m_currentSelectionTool = SelectionToolEnum.Stretching;	
				m_stretchingDirection = StretchingDirection.NorthWest;
			}
			SetReadOnlyTool();
			SetCursor();
		}

		/// <summary>
		/// In read-only mode, the tools that change the page (Pen, Line, EditComment, Stretching)
		/// become None; selection tools are kept.
		/// </summary>
		protected void SetReadOnlyTool()
		{
			if (IsReadOnly)
			{
				switch(m_currentSelectionTool)
				{
					case SelectionToolEnum.Pen:
					case SelectionToolEnum.Line:
					case SelectionToolEnum.EditComment:
					case SelectionToolEnum.Stretching:
						m_currentSelectionTool = SelectionToolEnum.None;
						break;
				}
			}
		}


		/// <summary>
		/// Shows the comment in a modal dialog and returns its result; the text box is cleared
		/// whatever the result.
		/// </summary>
		protected DialogResult EditComment(ref IComment comment)
		{
			CommentEditionDialog dlg = new CommentEditionDialog();
			dlg.Comment = comment;
			DialogResult result = dlg.ShowDialog();
			m_textBounds = RectangleF.Empty;
			return result;
		}

		/// <summary>
		/// A null comment or a dialog result other than OK returns Cancel with no change. After OK,
		/// the Text of the object handed to the dialog is checked: empty text removes the comment
		/// by Id and resizes the control, and any other text writes the comment back. The control
		/// is then repainted.
		/// </summary>
		public DialogResult ModifyComment(IComment comment)
		{
			if (comment == null)
				return DialogResult.Cancel;
			if (EditComment(ref comment) != DialogResult.OK)
				return DialogResult.Cancel;
			
			if (comment.Text == string.Empty)
			{
				DrawingManager.RemoveComment(comment.Id);
				UpdateSize();
			}
			else 
				DrawingManager.ModifyComment(comment);
			Invalidate();
			return DialogResult.OK;
		}
		#endregion

		#region IPageControl Implementation
		/// <summary>
		/// Maps the preview scale onto Scale, with its fallback and resizing behaviour.
		/// </summary>
		public override float PreviewScale
		{
			get
			{
				return Scale;
			}
			set
			{
				Scale = value;
			}
		}
		/// <summary>
		/// Returns 1 when no page is associated.
		/// </summary>
		public override float PreviewRatio
		{
			get
			{
				if (DrawingManager == null)
					return 1;
				return DrawingManager.CurrentRatio;
			}
		}

		protected bool m_IsReadOnly;
		/// <summary>
		/// Only stored here; it takes effect at the next tool update through SetReadOnlyTool.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return m_IsReadOnly;
			}
			set
			{
				m_IsReadOnly = value;
			}
		}
		#endregion

		#region Key-Handling
		/// <summary>
		/// Reports the arrow keys as input keys so they reach KeyDown and KeyUp here instead of
		/// moving focus; every other key returns false.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left :
				case Keys.Right :
				case Keys.Up :
				case Keys.Down :
					return true;
				default:
					return false;
			}
		}
		#endregion
	}
}
