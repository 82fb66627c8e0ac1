namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;

  /// <summary>
  /// Holds the pages being dragged.
  /// </summary>
  [Serializable()]
  public class DraggedPages
  {
    /// <summary>
    /// The pages.
    /// </summary>
    protected IPage[] m_pages;

    /// <summary>
    /// Initializes a new instance of the <see cref="DraggedPages"/> class.
    /// </summary>
    public DraggedPages()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DraggedPages"/> class.
    /// </summary>
    /// <param name="pages">The pages.</param>
    public DraggedPages(IPage[] pages)
    {
      // No copy is made; the caller's array is shared and may be null.
      m_pages = pages;
    }

    /// <summary>
    /// Gets or sets the pages.
    /// </summary>
    /// <value>The pages.</value>
    public IPage[] Pages
    {
      get { return m_pages; }
      set { m_pages = value; }
    }
  }
}
