/*
 * Wraps a VoAreaRecognizer so that pen strokes become recognized text, with candidate lists
 * arranged as segments. The constructor attaches the charset, profile and lexicon resources in a
 * fixed order. A failure while attaching releases the wrapper and aborts construction. Free-form
 * styles go through RecognizeMultipleLines, which feeds all strokes at once and splits the
 * returned text into line and word segments. The Icr style goes through RecognizeLine, which first
 * sorts strokes into equal-width boxes and feeds each box as its own unit. Both paths preallocate
 * result units, read them back after the wrapper call and copy them into the caller's segment.
 */
using System;
using System.IO;
using Loli.Core;
using Calbelia.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.Lexicons;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;
using Calbelia.Pen.Lexicons;
using System.Collections;
using System.Drawing;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Each instance holds one wrapper for a single RecognizerId, and that wrapper is only destroyed
  /// through ReleaseAllResources.
  /// </summary>
  public class Recognizer : IRecognizer
  {
    protected VoAreaRecognizer m_recognizer;
    protected RecognizerId m_id;

    static Log log = new Log();

    /// <summary>
    /// Leaves m_recognizer and m_id unset, so a subclass using this constructor must assign them
    /// before any other member runs.
    /// </summary>
    protected Recognizer()
    {
    }

    /// <summary>
    /// The order matters: the wrapper is created, resources are attached, and only then is the
    /// line-break flag set. Because AttachResources is virtual and called here, an override runs
    /// before any subclass constructor body.
    /// </summary>
    public Recognizer(RecognizerId id)
    {
      m_id = id;
      string resourcePathName = VisionObjectsConfiguration.GetCharSetResourcePath();
      if (resourcePathName == null)
      {
        log.Error("CharSet resource file not specified in config file");
      }
      else if (!File.Exists(resourcePathName))
      {
        log.Error(string.Format("CharSet resource file {0} doesn't exists", resourcePathName));
        // A configured path whose file is absent is treated the same as no configuration: it is
        // logged and the wrapper is built with a null path.
        resourcePathName = null;
      }
      m_recognizer = new VoAreaRecognizer(resourcePathName);
      // If attaching throws, AttachResources has already destroyed the wrapper and rethrows, so no
      // object is returned.
      AttachResources();
      // Labels keep line breaks for every style except Icr, and RecognizeMultipleLines splits on
      // those breaks to form lines. Subclass constructors set this flag again afterwards.
      m_recognizer.EnableLineBreaksInLabel(m_id.RecognitionStyle != HandwritingStyleType.Icr);
    }

    /// <summary>
    /// Failures are logged and swallowed, so RecognizerSet can go on releasing the rest of its
    /// cache.
    /// </summary>
    public void ReleaseAllResources()
    {
      try
      {
        m_recognizer.Destroy();
      }
      catch(Exception ex)
      {
        log.Error(ex);
      }
    }

    //*********************  Interface ***********************
    public virtual string Recognize(IAreaStrokeList strokes, IRecognitionSegment segment)
    {
      // Only non-Icr styles are handled here. An Icr recognizer or an empty stroke list returns an
      // empty string without touching segment. A VoApiCallException is logged and yields an empty
      // string, even though segment may already be cleared or partly filled. Other exceptions
      // propagate.
      string result = string.Empty;
      if ((strokes.Count > 0) && (m_id.RecognitionStyle != HandwritingStyleType.Icr))
      {
        try
        {
          RecognizeMultipleLines(strokes, segment);
          if (segment.Candidates.Count > 0)
          {
            // The first candidate is the whole text, including any line breaks.
            result = segment.Candidates[0].Text;
          }
        }
        catch (VoApiCallException e)
        {
          log.Error("VoApiCallException: '{0}'", e.Message);
        }
      }
      return result;
    }

    /// <summary>
    /// Icr counterpart of the method above: only Icr-style recognizers act on the call, and
    /// nbIcrBoxes is the number of equal-width character boxes across areaSize.Width.
    /// </summary>
    public virtual string Recognize(IAreaStrokeList strokes, Size areaSize, int nbIcrBoxes, IRecognitionSegment segment)
    {
      string result = string.Empty;
      if ((strokes.Count > 0) && (m_id.RecognitionStyle == HandwritingStyleType.Icr))
      {
        try
        {
          RecognizeLine(strokes, areaSize, nbIcrBoxes, segment);
          // RecognizeLine always adds one line candidate, so index 0 exists once it returns.
          result = segment.Candidates[0].Text;
        }
        catch (VoApiCallException e)
        {
          log.Error("VoApiCallException: '{0}'", e.Message);
        }
      }
      return result;
    }

    public virtual bool IsInLexicons(string word)
    {
      bool result = false;
      // An empty word returns false without consulting the wrapper, and any exception during the
      // search is logged and also yields false.
      if (word.Length > 0)
      {
        try
        {
          result = m_recognizer.IsInLexicons(word);
        }
        catch (Exception e)
        {
          log.Error("Failed to search word ({0}) in lexicon resources: {1}", word, e.Message); 
        }
      }
      return result;
    }


    //************************************************************
    protected virtual void AttachResources()
    {
      // Attach order: general resource files, then the profile file, then the notes adaptation
      // file only if no profile was attached, then the merged user lexicon, then the notes
      // dictionary, and last the regular expression. Any exception destroys the wrapper and is
      // rethrown.
      try
      {
        //************** General Resources ***********
        //                CharSet and Dictionary
        string[] strGeneralResources = VisionObjectsConfiguration.GetResourceFilePathNames(m_id.Language, m_id.ContentType, m_id.RecognitionStyle);
        for (int i = 0; i < strGeneralResources.Length; i++)
        {
           m_recognizer.AttachResource(strGeneralResources[i]);
        }

        //************** MyScript Resources ***********
        bool bMyScriptAdaptationNotExists = true;
        // A missing profile file is skipped silently and leaves the flag true, so the notes
        // adaptation below may be attached instead.
        if (VisionObjectsConfiguration.UseMyScriptProfile)
        {
          string myScriptProfilePathName;
          try
          {
            myScriptProfilePathName = VisionObjectsConfiguration.GetMyScriptResourcePath(m_id.Language, m_id.RecognitionStyle);
            if (File.Exists(myScriptProfilePathName))
            {
              m_recognizer.AttachResource(myScriptProfilePathName);
              bMyScriptAdaptationNotExists = false;
            }
          }
          catch (NoVoResourcesException)
          {
            // No MyScript available resources, do not raise any error...
          }

        }

        //************** Optional Adaptation Resources ***********
        if (VisionObjectsConfiguration.UseMyScriptNotesProfile)
        {
          if (bMyScriptAdaptationNotExists)
          {
            //******* MyScript Resource adaptation settings for Notes ***********
            try
            {
              // Only notes versions whose text starts with "1." use the adaptation file; other
              // versions attach nothing here.
              if (MyScriptNotesConfiguration.CurrentVersion.StartsWith("1."))
              { //MyScriptNotes 1.X
                string myScriptNotesProfilePathName = VisionObjectsConfiguration.GetMyScriptNotesAdaptationResourcePath(m_id.Language, m_id.RecognitionStyle);
                // The speed/quality setting is changed to 255 only when the adaptation file
                // exists, and it is set before that file is attached.
                if (File.Exists(myScriptNotesProfilePathName))
                {
                  // Fix to prevent bad recognition
                  m_recognizer.SetSpeedQualityCompromize(255); // High precision
                  m_recognizer.AttachResource(myScriptNotesProfilePathName);
                }
              }
            }
            catch (NoVoResourcesException)
            {
              // No MyScript available resources, do not raise any error...
            }
          }
        }
        //************************************************

        //================= User lexicon ===============
        if (VisionObjectsConfiguration.AttachUserLexicon(m_id.RecognitionStyle, m_id.ContentType.ToString()))
        {
          // The lexicons are refreshed first. Then every lexicon's words are merged into one
          // StringSet and attached as a single lexicon resource; nothing is attached if the merge
          // is empty.
          LexiconsManager lexiconsManager = LexiconsManager.GetManager();
          lexiconsManager.Refresh();
          StringSet allWords = new StringSet();
          // Merge all lexicons
          foreach (ILexicon lexicon in lexiconsManager.Lexicons)
          {
            allWords.AddRange(lexicon.Words);
          }
          if (allWords.Count > 0)
          {
            CreateAndAttachLexiconResource(allWords);
          }
        }
        //================= MyScriptNotes lexicon ===============
        if (VisionObjectsConfiguration.AttachMyScriptNotesLexicon(m_id.RecognitionStyle, m_id.ContentType.ToString()))
        {
          // The notes dictionary goes through the same builder, so an empty dictionary attaches
          // nothing.
          CreateAndAttachLexiconResource(MyScriptNotesConfiguration.Dictionary);
        }

        // VisionObjects languages have built in RegExp parameters. 
        if (m_id.RegExp.Length != 0)
          m_recognizer.SetRegularExpression(m_id.RegExp);
      }
      catch(Exception e)
      {
        log.Error(e);
        // After the wrapper is destroyed, the rethrow lets the caller see the failure;
        // RecognizerSet, for example, catches it around VoRecognizerFactory.Create.
        ReleaseAllResources();
        throw;
      }
    }

    /// <summary>
    /// Builds one lexicon resource through the wrapper's editor in three steps: create, add every
    /// non-blank word, attach. Words that are empty or whitespace only are skipped, while other
    /// words are passed untrimmed. The editor is destroyed in finally whether or not attaching
    /// worked. A failure is only logged, so one bad lexicon does not stop the rest of
    /// AttachResources.
    /// </summary>
    protected void CreateAndAttachLexiconResource(StringSet lexicon)
    {
      if (lexicon.Count > 0)
      {
        try
        {
          m_recognizer.CreateLexiconEditor();
          foreach (string s in lexicon)
          {
            if (s.Trim().Length > 0)
            {
              m_recognizer.AddWordToLexiconEditor(s);
            }
          }
          m_recognizer.AttachLexiconResource();
        }
        catch(Exception e)
        {
          log.Error("Failed to create and attach lexicon resource ({0})': {1}", lexicon.ToString(), e.Message); 
        }
        finally
        {
          m_recognizer.DestroyLexiconEditor();
        }
      }
    }

    /// <summary>
    /// The first pass records the first and last boxes that hold strokes. The second pass sets a
    /// guide box and starts a recognition unit for each filled box, adds a space for each empty box
    /// between them, and stops after the last filled box. Example with nbIcrBoxes 5, width 500 and
    /// boxes [empty, A, empty, B, empty]: first is 1 and last is 3. Box 0 is skipped, box 1 gets
    /// guide x 100 and width 100, box 2 adds a space, box 3 is fed, and the loop breaks before box
    /// 4.
    /// </summary>
    protected void FeedStrokesForIcr(IAreaStrokeList strokes, Size areaSize, int nbIcrBoxes)
    {
      // Box Max size is size of the recognizable area
      ArrayList[] icrBoxes = SortStrokesByIcrBox(strokes, areaSize, nbIcrBoxes);
      int firstIcrBox = -1;
      int lastIcrBox =-1;
      int icrBoxIndex = 0;

      foreach(ArrayList aStrokeSet in icrBoxes)
      {
        if(aStrokeSet != null)
        {
          if(firstIcrBox == -1)
          {
            firstIcrBox = icrBoxIndex;
          }
          lastIcrBox = icrBoxIndex;
        }
        icrBoxIndex++;
      }
      
      icrBoxIndex = 0;
      foreach(ArrayList aStrokeSet in icrBoxes)
      {
        if(aStrokeSet != null)
        { 
          // Integer arithmetic gives a left edge of Width*index/nbIcrBoxes and a width of
          // Width/nbIcrBoxes, spanning the full area height.
          m_recognizer.SetGuideBox(
            areaSize.Width * icrBoxIndex / nbIcrBoxes,0,
            areaSize.Width / nbIcrBoxes,areaSize.Height
            );
   
          m_recognizer.StartRecognitionUnit();
        
          AddStrokes(aStrokeSet);
        }
        else if (icrBoxIndex > firstIcrBox) // Do not insert space if there is no character 
        {
          // If no box holds strokes, firstIcrBox and lastIcrBox stay -1, so box 0 adds a single
          // space and the loop stops right after.
          m_recognizer.AddSpace();
        }
        icrBoxIndex++;
        
        // Empty boxes after the last filled one therefore add no space.
        if(icrBoxIndex > lastIcrBox)
          break;
      }
    }

    /// <summary>
    /// Assigns each stroke to a box by the mean X of its points. The mean is rounded by
    /// Convert.ToInt32 and then scaled with integer division: with width 500 and 5 boxes, a mean of
    /// 237.6 becomes 238*5/500 = 2. Integer division truncates toward zero, so a small negative
    /// mean such as -50 still gives index 0. Strokes whose index falls outside 0..nbIcrBoxes-1 are
    /// dropped. Boxes without strokes stay null rather than holding empty lists.
    /// </summary>
    protected ArrayList[] SortStrokesByIcrBox(IAreaStrokeList strokes, Size size, int nbIcrBoxes)
    {
      ArrayList[] result = new ArrayList[nbIcrBoxes];
      foreach(IStroke s in strokes)
      {
        float X=0;
        foreach(PointF p in s.Points)
        {
          X+=p.X;
        }
        X/=s.Points.Length;
        int index = Convert.ToInt32(X) * nbIcrBoxes / size.Width;
        if (index >= 0 && index < nbIcrBoxes)
        {
          if (result[index] == null)
          {
            result[index] = new ArrayList(4);
          }
          result[index].Add(s);
        }
      }
      return result;
    }

    /// <summary>
    /// Feeds strokes in list order; the ArrayList overload below takes the box lists built by
    /// SortStrokesByIcrBox.
    /// </summary>
    protected void AddStrokes(IAreaStrokeList strokeList)
    {
      foreach (IStroke s in strokeList)
      {
        AddStroke(s);
      }
    }

    protected void AddStrokes(ArrayList strokeList)
    {
      foreach (IStroke s in strokeList)
      {
        AddStroke(s);
      }
    }

    /// <summary>
    /// Splits the stroke's points into separate X and Y float arrays, the form the wrapper's
    /// AddStroke takes, and sends them as one stroke.
    /// </summary>
    protected void AddStroke(IStroke stroke)
    {
      float[] posX = new float[stroke.Points.Length];
      float[] posY = new float[stroke.Points.Length];
      
      for (int j = 0 ;j < posX.Length; j++)
      {
        posX[j] = stroke.Points[j].X;
        posY[j] = stroke.Points[j].Y;
      }

      // Feed Vision Objects library
      m_recognizer.AddStroke(posX, posY);
    }
    
    /// <summary>
    /// Performs Icr recognition of one line. Results come back through preallocated units: up to
    /// 128 word units and one line unit, each with Configuration.MaxCandidateNumber candidate slots
    /// that start with empty text and score 0. Afterwards lineSegment is cleared and spans from
    /// point 0 of stroke 0 to the last point of the last stroke. It receives only the first line
    /// candidate, plus one word sub-segment per filled word unit.
    /// </summary>
    protected void RecognizeLine(IAreaStrokeList strokes, Size areaSize, int nbIcrBoxes, IRecognitionSegment lineSegment)
    {
      FeedStrokesForIcr(strokes, areaSize, nbIcrBoxes);

      //*** Limit the number of sub-result (could be 255) to avoid memory leak as VO look for all possible sub-results ***
      int nbMaxResults = 128;

      //*** Wordwise results pre-allocation ***
      VoRecognizer.ResultUnitType [] wordResultUnit = new VoAreaRecognizer.ResultUnitType[nbMaxResults];
      for(int i=0; i < wordResultUnit.Length; i++)
      {
        wordResultUnit[i].Count = 0;
        wordResultUnit[i].FirstStrokeIndex = 0;
        wordResultUnit[i].FirstPointIndex = 0;
        wordResultUnit[i].LastStrokeIndex = 0;
        wordResultUnit[i].LastPointIndex = 0;
        wordResultUnit[i].Candidates = new VoAreaRecognizer.CandidateType[Configuration.MaxCandidateNumber];
        for(int j=0; j < wordResultUnit[i].Candidates.Length; j++)
        {
          wordResultUnit[i].Candidates[j].pText = string.Empty;
          wordResultUnit[i].Candidates[j].Score = 0;
        }
      }

      VoRecognizer.ResultUnitType lineResultUnit = new VoAreaRecognizer.ResultUnitType();
      lineResultUnit.Count = 0;
      lineResultUnit.FirstStrokeIndex = 0;
      lineResultUnit.FirstPointIndex = 0;
      lineResultUnit.LastStrokeIndex = 0;
      lineResultUnit.LastPointIndex = 0;
      lineResultUnit.Candidates = new VoRecognizer.CandidateType[Configuration.MaxCandidateNumber];
      for(int j=0; j < lineResultUnit.Candidates.Length; j++)
      {
        lineResultUnit.Candidates[j].pText = string.Empty;
        lineResultUnit.Candidates[j].Score = 0;
      }

      // The preallocated units are read back after this call; units the call leaves untouched keep
      // Count 0.
      m_recognizer.RecognizeLineAndGetResult(lineResultUnit, wordResultUnit);

      lineSegment.Clear();
      lineSegment.FirstStrokeIndex = 0;
      lineSegment.FirstPointIndex = 0;
      lineSegment.LastStrokeIndex = strokes.Count - 1;
      // strokes is non-empty here, because Recognize only calls this method when Count > 0.
      lineSegment.LastPointIndex = strokes[strokes.Count-1].Points.Length - 1;

      // Line wise results
      // Give first candidate as the best result
      lineSegment.Candidates.Add(Factory.CreateRecognitionCandidate(lineResultUnit.Candidates[0].pText, lineResultUnit.Candidates[0].Score));

      for(int i=0; i < wordResultUnit.Length; i++)
      {
        // Word units are taken in order up to the first one with Count 0 or less; Count is the
        // number of candidates read for that word.
        if (wordResultUnit[i].Count <= 0)
          break;

        //*********************
        // Word result
        //
        IRecognitionSegment wordSegment = Factory.CreateRecognitionSegment();
        wordSegment.FirstStrokeIndex = wordResultUnit[i].FirstStrokeIndex;
        wordSegment.FirstPointIndex = wordResultUnit[i].FirstPointIndex;
        wordSegment.LastStrokeIndex = wordResultUnit[i].LastStrokeIndex;
        wordSegment.LastPointIndex = wordResultUnit[i].LastPointIndex;

        for(int j=0; j < wordResultUnit[i].Count; j++)
        {
          // Give candidates in the order of their score.
          IRecognitionCandidate candidate = Factory.CreateRecognitionCandidate(wordResultUnit[i].Candidates[j].pText, wordResultUnit[i].Candidates[j].Score);
          wordSegment.Candidates.Add(candidate);
        }
        lineSegment.SubSegments.Add(wordSegment);
      }
    }

    /// <summary>
    /// Recognizes all strokes as one unit and then regroups the words into lines, with one word
    /// unit preallocated per stroke. The first whole-text candidate is split at newline characters,
    /// and each text line becomes a line segment whose candidate carries the whole-text score.
    /// Words join the current line until the summed lengths of their first candidates equal that
    /// line's length without spaces.
    /// </summary>
    protected void RecognizeMultipleLines(IAreaStrokeList strokes, IRecognitionSegment wholeTextSegment)
    {
      AddStrokes(strokes);

      wholeTextSegment.Clear();
      // The whole segment ends at the last point of the last stroke, and the same end is copied
      // into wholeTextUnit before the call.
      wholeTextSegment.LastStrokeIndex = strokes.Count - 1;
      wholeTextSegment.LastPointIndex = strokes[strokes.Count-1].Points.Length - 1;

      //*** Wordwise results pre-allocation ***
      VoRecognizer.ResultUnitType [] wordResultUnit = new VoAreaRecognizer.ResultUnitType[strokes.Count];
      for(int i=0; i < wordResultUnit.Length; i++)
      {
        wordResultUnit[i].Count = 0;
        wordResultUnit[i].FirstStrokeIndex = 0;
        wordResultUnit[i].FirstPointIndex = 0;
        wordResultUnit[i].LastStrokeIndex = 0;
        wordResultUnit[i].LastPointIndex = 0;
        wordResultUnit[i].Candidates = new VoAreaRecognizer.CandidateType[Configuration.MaxCandidateNumber];
        for(int j=0; j < wordResultUnit[i].Candidates.Length; j++)
        {
          wordResultUnit[i].Candidates[j].pText = string.Empty;
          wordResultUnit[i].Candidates[j].Score = 0;
        }
      }

      VoRecognizer.ResultUnitType wholeTextUnit = new VoAreaRecognizer.ResultUnitType();
      wholeTextUnit.Count = 0;
      wholeTextUnit.FirstStrokeIndex = 0;
      wholeTextUnit.FirstPointIndex = 0;
      wholeTextUnit.LastStrokeIndex = wholeTextSegment.LastStrokeIndex;
      wholeTextUnit.LastPointIndex = wholeTextSegment.LastPointIndex;
      wholeTextUnit.Candidates = new VoRecognizer.CandidateType[Configuration.MaxCandidateNumber];
      for (int j = 0; j < wholeTextUnit.Candidates.Length; j++)
      {
        wholeTextUnit.Candidates[j].pText = string.Empty;
        wholeTextUnit.Candidates[j].Score = 0;
      }

      m_recognizer.RecognizeLineAndGetResult(wholeTextUnit, wordResultUnit);

      //**************** Whole text result ****************
      // Give first candidate as the best result
      wholeTextSegment.Candidates.Add(Factory.CreateRecognitionCandidate(wholeTextUnit.Candidates[0].pText, wholeTextUnit.Candidates[0].Score));

      string[] textLines = new string[0];
      if (wholeTextSegment.Candidates.Count > 0)
      {
        textLines = wholeTextSegment.Candidates[0].Text.Split('\n');
      }

      bool doCreateSegment = true;
      int nLine = 0;
      int nCharCnt = 0;
      int nCurrCharCnt = 0;
      // This first segment is replaced on the first word, so when there are no word results no
      // line sub-segment is added.
      IRecognitionSegment lineSegment = Factory.CreateRecognitionSegment();
      foreach (VoRecognizer.ResultUnitType wordResult in wordResultUnit)
      {
        if (wordResult.Count <= 0)
          break;

        if (doCreateSegment == true)
        {
          lineSegment = Factory.CreateRecognitionSegment();
          lineSegment.FirstStrokeIndex = wordResult.FirstStrokeIndex;
          lineSegment.FirstPointIndex = wordResult.FirstPointIndex;

          nCurrCharCnt = 0;
          nCharCnt = 0;
          // Once textLines runs out, a new segment gets no candidate and nCharCnt stays 0, so
          // every remaining word with text lands in that one segment.
          if (nLine < textLines.Length && wholeTextUnit.Candidates.Length > 0)
          {
            lineSegment.Candidates.Add(Factory.CreateRecognitionCandidate(textLines[nLine++], wholeTextUnit.Candidates[0].Score));
            // Example: for the text hello world, a newline, then foo, the first line counts 10
            // characters without spaces. The words hello (5) and world (5, total 10) fill that
            // line, and the next word opens the foo line with a count of 3.
            nCharCnt = lineSegment.Candidates[0].Text.Replace(" ", "").Length;
          }
          wholeTextSegment.SubSegments.Add(lineSegment);
          doCreateSegment = false;
        }

        string strWord = wordResult.Candidates[0].pText;

        //*********************
        // Word result
        //
        IRecognitionSegment wordSegment = Factory.CreateRecognitionSegment();
        wordSegment.FirstStrokeIndex = wordResult.FirstStrokeIndex;
        wordSegment.FirstPointIndex = wordResult.FirstPointIndex;
        wordSegment.LastStrokeIndex = wordResult.LastStrokeIndex;
        wordSegment.LastPointIndex = wordResult.LastPointIndex;

        // The line's end moves with each added word, so the line ends at its last word.
        lineSegment.LastStrokeIndex = wordResult.LastStrokeIndex;
        lineSegment.LastPointIndex = wordResult.LastPointIndex;

        for(int j=0; j < wordResult.Count; j++)
        {
          // Give candidates in the order of their score.
          IRecognitionCandidate candidate = Factory.CreateRecognitionCandidate(wordResult.Candidates[j].pText, wordResult.Candidates[j].Score);
          wordSegment.Candidates.Add(candidate);
        }
        lineSegment.SubSegments.Add(wordSegment);

        nCurrCharCnt += strWord.Length;
        // The match must be exact; if the word texts never add up to the line's count, later words
        // keep joining this segment.
        if (nCurrCharCnt == nCharCnt)
        {
          doCreateSegment = true;
        }
      }
    }
  }

  /// <summary>
  /// Sets line breaks on again after the base constructor; otherwise identical to Recognizer.
  /// </summary>
  public class CursiveRecognizer : Recognizer
  {
    private static Log log = new Log();

    public CursiveRecognizer(RecognizerId id)
      : base(id)
    {
      m_recognizer.EnableLineBreaksInLabel(true);
    }
  }

  public class HprRecognizer : Recognizer
  {
    private static Log log = new Log();

    public HprRecognizer(RecognizerId id)
      : base(id)
    {
      m_recognizer.EnableLineBreaksInLabel(true);
    }
  }

  /// <summary>
  /// Turns line breaks off after the base constructor, matching the setting the base already
  /// applied for the Icr style.
  /// </summary>
  public class IcrRecognizer : Recognizer
  {
    private static Log log = new Log();

    public IcrRecognizer(RecognizerId id)
      : base(id)
    {
      m_recognizer.EnableLineBreaksInLabel(false);
    }
  }
}
