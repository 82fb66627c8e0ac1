/*
 * Converts a stroke-storage page (IStackPage) for one pen into an IPage. GetPage fills in page
 * properties and custom attributes, then adds one area per usable storage area, then optionally
 * copies strokes. Strokes are grouped into layers by the page's attachment times: each time window
 * that holds strokes yields one page-wide layer and, in every area that contributed, an area layer
 * with the same id. Areas must exist before strokes are copied, because stroke copying walks
 * page.Areas and maps each area back to its storage area. The pad-file flag captured at
 * construction decides how pattern areas are handled.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Pen.Lpls.StorageApi;
using Calbelia.Pen;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.StrokeStorage
{
  public sealed partial class PageBuilder
  {
    public PageBuilder(IStackPage page, string penId)
    {
      Log.MethodEntry(penId);

      m_lplsPage = page;
      m_penId = penId;
      // The pad-file flag is read once here, so every area and page built by this instance uses
      // this value.
      m_padFileProvided = page.PadFileProvided;
    }

    public string Service
    { get { return m_lplsPage.Service; } }

    public string Category
    { get { return m_lplsPage.Category; } }

    public IPage GetPage()
    {
      return this.GetPage(true);
    }

    public IPage GetPage(bool includeStrokes)
    {
      Log.MethodEntry(m_penId, includeStrokes);

      try
      {
        IPage page = CreatePage();
        // Areas go in before strokes because AddStrokes iterates page.Areas; with includeStrokes
        // false the page has areas but no strokes or layers.
        AddAreas(ref page);
        if (includeStrokes)
        {
          AddStrokes(ref page);
        }
        return (page);
      }
      catch (Exception ex)
      {
        // Any failure, including area creation exceptions, surfaces as
        // PageCreationFailureException with the original exception as inner exception.
        throw new PageCreationFailureException("Failed to build page " + m_lplsPage.PageAddress, ex);
      }
    }

    /// <summary>
    /// Copies the named area's strokes, regardless of attachment times, into one new layer whose id
    /// is the current layer count. It returns false when the area is absent or copying throws,
    /// logging instead of rethrowing, and returns true even when no strokes were added, in which
    /// case no layer is created.
    /// </summary>
    public bool AddStrokesFromArea(string name, ref IPage page)
    {
      Log.MethodEntry(m_penId, name);
      try
      {
        IArea area = page.Areas[name];
        if (area == null)
        {
          return false;
        }

        int layerID = page.Layers.Count;
        int firstStrokeIndex = page.Strokes.Count;
        // The MinValue to MaxValue window takes every stroke whose start time is later than
        // DateTime.MinValue.
        int numStrokes = AddStrokes(area, layerID, DateTime.MinValue, DateTime.MaxValue, ref page);
        if (numStrokes > 0)
        {
          page.Layers.Add(Factory.CreateLayer(layerID, firstStrokeIndex, numStrokes));
        }
      }
      catch (Exception ex)
      {
        Log.Warning("Failed to add strokes to page " + page.Address + " from area '" + name + "' : " + ex.Message);
        return false;
      }
      return true;
    }

#region Methods
    #region PageProperties
    private IPage CreatePage()
    {
      Log.MethodEntry();

      try
      {
        IPage page = Factory.CreatePage();
        page.IoLocalGuid = Configuration.IOLocalGUID;
        page.History.LastDownloaded = DateTime.Now;
        page.PadFileProvided = m_padFileProvided;
        page.Address = m_lplsPage.PageAddress;
        page.CopyNumber = m_lplsPage.CopyNumber;
        page.Bounds = Rectangle.FromLTRB(m_lplsPage.Bounds.Left,
                                         m_lplsPage.Bounds.Top,
                                         m_lplsPage.Bounds.Right,
                                         m_lplsPage.Bounds.Bottom);
        page.PenId = m_penId;

        // Category and service are lower-cased before matching, so matching ignores case, and a
        // form category takes precedence over any service mapping.
        if (m_lplsPage.Category.ToLower() == "calbelia::form")
        {
          page.Properties.Activity = HandwrittenData.ActivityType.Form;
        }
        else if (HandwrittenData.Constants.Page.Service.Activities.ContainsKey(m_lplsPage.Service.ToLower()))
        {
          page.Properties.Activity = (ActivityType)HandwrittenData.Constants.Page.Service.Activities[m_lplsPage.Service.ToLower()];
        }
        else
        {
          page.Properties.Activity = HandwrittenData.ActivityType.None;
        }

        page.Properties.IsoLanguage = HandwritingRecognition.Configuration.IsoLanguage;
        foreach (string name in (IEnumerable)m_lplsPage.AttributeList)
        {
          page.CustomAttributes.Add(name, m_lplsPage.GetAttribute(name));
        }

        // The language check runs after the attribute copy so that a "language" attribute
        // overrides the recognition default set above.
        if (page.CustomAttributes.Contains("language") == true)
        {
          page.Properties.IsoLanguage = page.CustomAttributes["language"];
        }

        return page;
      }
      catch (Exception ex)
      {
        throw new PageCreationFailureException("Failed to build page " + m_lplsPage.PageAddress, ex);
      }
    }
    #endregion

    #region AreaManagement
    // create areas
    private void AddAreas(ref IPage page)
    {
      foreach (IPageArea lplsArea in m_lplsPage.PageAreas)
      {
        AddArea(lplsArea, ref page);
      }
    }

    private void AddArea(IPageArea lplsArea, ref IPage page)
    {
      try
      {
        Log.MethodEntry(lplsArea.Name);

        // Areas with an empty type are dropped, and pattern areas are dropped when a pad file is
        // provided; dropped areas never receive strokes, since stroke copying walks only
        // page.Areas.
        if ((lplsArea.Type == string.Empty) ||
            (m_padFileProvided == true && lplsArea.Type == "pattern"))
        {
          return;
        }

        IArea area = CreateArea(lplsArea);
        page.Areas.Add(area);
      }
      catch (AreaCreationFailureException)
      {
        // Exceptions already raised by CreateArea pass through unchanged so they are not wrapped a
        // second time.
        throw;
      }
      catch (Exception ex)
      {
        throw new AreaCreationFailureException("Failed to add Area " + lplsArea.Name, ex);
      }
    }

    private IArea CreateArea(IPageArea lplsArea)
    {
    	IArea areaToReturn = null;
      try
      {
        string name = lplsArea.Name;
        Log.MethodEntry(name);

        Rectangle bounds = BuildAreaBounds(lplsArea);

        areaToReturn = Factory.CreateArea(name, lplsArea.Type, bounds);
        foreach (string attName in (IEnumerable)lplsArea.AttributeList)
        {
          areaToReturn.CustomAttributes.Add(attName, lplsArea.GetAttribute(attName));
        }
      }
      catch (Exception ex)
      {
        throw new AreaCreationFailureException("Failed to create Area " + lplsArea.Name +
                                               "from StrokeStorage", ex);
      }

      return (areaToReturn);
    }

    private Rectangle BuildAreaBounds(IPageArea lplsArea)
    {
      Rectangle bounds;

      // Without a pad file, a pattern area's bounds are the bounding box of its own strokes rather
      // than the stored area bounds.
      if ((m_padFileProvided == false) && (lplsArea.Type == "pattern"))
      {
        IPenStrokes lplsStrokes = lplsArea.GetPenStrokes();
        bounds = Rectangle.FromLTRB(lplsStrokes.Bounds.Left,
                                    lplsStrokes.Bounds.Top,
                                    lplsStrokes.Bounds.Right,
                                    lplsStrokes.Bounds.Bottom);
      }
      else
      {
        bounds = Rectangle.FromLTRB(lplsArea.Bounds.Left,
                                    lplsArea.Bounds.Top,
                                    lplsArea.Bounds.Right,
                                    lplsArea.Bounds.Bottom);
      }
      return (bounds);
    }

    private string BuildAreaName(IPageArea lplsArea)
    {
      string name = lplsArea.Type == "magicbox" ? "magicbox" : lplsArea.Name;
      Log.MethodEnd(name);
      return (name);
    }

    private IPageArea GetLplsArea(IArea area)
    {
      Log.MethodEntry(area.Name);

      IPageArea lplsArea = null;

      // Lookup by name comes first; a magicbox area not found by name falls back to the page's
      // magic box area, and any other miss returns null.
      if (m_lplsPage.HasPageArea(area.Name) == true)
      {
        lplsArea = m_lplsPage.GetPageArea(area.Name);
      }
      else if (area.Type == "magicbox")
      {
        lplsArea = m_lplsPage.GetMagicBoxArea();
      }

      return lplsArea;
    }
    #endregion

    #region StrokeManagment
    private void AddStrokes(ref IPage page)
    {
      Log.MethodEntry();

      // Attachment times split strokes into consecutive windows: with times t1 and t2 the windows
      // are (Min, t1], (t1, t2] and (t2, Max]. Each window is added with page.Layers.Count as its
      // id, so a window with no strokes adds no layer and the next window reuses that id, keeping
      // layer ids contiguous.
      DateTime[] attachmentTimes = m_lplsPage.AttachmentTimes;
      DateTime startTime = DateTime.MinValue;

      for (int index = 0; index < attachmentTimes.Length; ++index)
      {
        AddStrokes(page.Layers.Count, startTime, attachmentTimes[index], ref page);
        startTime = attachmentTimes[index];
      }

      AddStrokes(page.Layers.Count, startTime, DateTime.MaxValue, ref page);
    }

    private void AddStrokes(int layerId, DateTime minDate, DateTime maxDate, ref IPage page)
    {
      Log.MethodEntry(layerId, minDate, maxDate);

      int layerStrokeCount = 0;
      // All areas' strokes for one window are appended back to back, so a single page layer
      // starting at this index and spanning the summed count covers them all.
      int firstStrokeIndex = page.Strokes.Count;

      // Add the strokes of every area
      foreach (IArea area in page.Areas)
      {
        layerStrokeCount += AddStrokes(area, layerId, minDate, maxDate, ref page);
      }

      // Add a layer covering all areas when strokes were added
      if (layerStrokeCount > 0)
      {
        page.Layers.Add(Factory.CreateLayer(layerId, firstStrokeIndex, layerStrokeCount));
      }
    }

    private int AddStrokes(IArea area, int layerId, DateTime minDate, DateTime maxDate, ref IPage page)
    {
      Log.MethodEntry(area.Name, layerId, minDate, maxDate);

      IPageArea lplsArea = this.GetLplsArea(area);

      if (lplsArea == null)
      {
        // An area with no matching storage area contributes no strokes and no area layer, and the
        // rest of the page is still built.
        Log.Error("Failed to get lpls Area : " + area.Name);
        return 0;
      }

      // The index base is the current stroke count, so the indices given to new strokes match
      // their positions after AddRange below.
      IStroke[] strokes = GetCandidateStrokes(lplsArea.GetPenStrokes(), minDate, maxDate, page.Strokes.Count);
      int numStrokes = strokes.Length;

      if (numStrokes > 0)
      {
        if (area.Type == "pattern")
        {
          // Pattern stroke coordinates are shifted to the area's origin: with area bounds left 100
          // and top 50, a point at (130, 70) moves to (30, 20).
          TranslateStrokes(strokes, -area.Bounds.Left, -area.Bounds.Top);
        }

        int firstStrokeIndex = page.Strokes.Count;

        page.Strokes.AddRange(strokes);
        // The area layer uses the same id as the page layer for this window but covers only this
        // area's slice of page.Strokes.
        area.Layers.Add(Factory.CreateLayer(layerId, firstStrokeIndex, numStrokes));
      }

      Log.MethodEnd(numStrokes);

      return (numStrokes);
    }

    private IStroke[] GetCandidateStrokes(IPenStrokes lplsStrokes, DateTime minDate, DateTime maxDate,
                                          int firstStrokeIndex)
    {
      int strokeIndex = firstStrokeIndex;
      ArrayList candidateStrokes = new ArrayList();
      foreach (IPenStroke lplsStroke in lplsStrokes)
      {
        DateTime date = lplsStroke.StartTime;
        // The lower bound is exclusive and the upper inclusive, so a stroke starting exactly at an
        // attachment time falls in the earlier window and is not counted twice.
        if (date > minDate && date <= maxDate)
        {
          IStroke stroke = CreateStroke(lplsStroke, strokeIndex);
          if (stroke != null)
          {
            candidateStrokes.Add(stroke);
            // The index advances only for strokes that are kept, so null results leave no gaps in
            // the numbering.
            strokeIndex++;
          }
        }
      }

      return (IStroke[])candidateStrokes.ToArray(typeof(IStroke));
    }

    private void TranslateStrokes(IStroke[] strokes, float x, float y)
    {
      Log.MethodEntry(x, y);

      // One translation matrix is built and applied to every stroke in the array.
      Matrix translate = new Matrix();
      translate.Translate(x, y);

      foreach (IStroke stroke in strokes)
      {
        stroke.Transform(translate);
      }
    }

    #endregion
#endregion

#region Members
    private IStackPage m_lplsPage;
    private string m_penId;
    private bool m_padFileProvided;
    [NonSerialized]
    private static Diagnostics.Log.Log Log = new Diagnostics.Log.Log();
#endregion
  }
}
