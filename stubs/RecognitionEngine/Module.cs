// Stand-in for the native handwriting-recognition engine (VOAPI, VoHRCore.dll with its C runtime crtdll) that Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper reaches through the global C++/CLI `Module` class (vo* entry points, strlen, __crt_dll_*).
//
// What it does, from the strokes it is given (no canned text):
//  - Resources: any file name is accepted (a missing file too: this engine needs no data from it); the
//    kind is told from the name: "-ak-" alphabet, "-hk" handwriting, "-lk-" linguistic knowledge. A
//    "-sk-...digit" subset (or "-lk-number") makes it write digits, "-sk-upper..." upper-case letters and
//    digits; otherwise it writes lower-case letters. User lexicons and regular expressions are kept.
//  - Recognition (voRecognize): strokes are taken in the order given and each one's bounding box is
//    measured; h = mean stroke height (at least 1). A stroke whose top lies below the bottom of the
//    current line starts a new line (vertical gap); within a line, a stroke whose left edge lies more
//    than h/2 right of the current word's right edge starts a new word (horizontal gap).
//    Each stroke gives one letter: alphabet[(pointCount + (int)(10 * width / h)) % alphabet.Length].
//    Words of a line are joined with ' ', lines with '\n' (' ' when line breaks are off).
//    With recognition units (boxed characters), each unit gives one character, from the same rule
//    applied to all points of the unit, and AddSpace gives a space.
//  - Tags: when a regular expression attached to the context holds the tag markers (U+F0000 open,
//    U+F0001 close) and the first or last stroke's box encloses all the others (a circle), that stroke
//    gives no letter, the others are read as above, and the text is wrapped in the markers.
//  - Candidates per word and for the whole text: the label, then its case-swapped first letter, then
//    its reverse; scores 0.9, 0.6, 0.3.
//  - Every vo* call before __crt_dll_initialize returns "license not valid" (see CrtDll in Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper).
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Entry points of the recognition engine. Handles are opaque pointers; every vo* function returns 0
/// on success or one of the error codes below.
/// </summary>
public static unsafe class Module
{
    public const uint VO_OK = 0;
    public const uint VO_INVALID_HANDLE = 1;
    public const uint VO_INVALID_PARAMETER = 2;
    public const uint VO_LICENSE_NOT_VALID = 3;
    public const uint VO_RESOURCE_NOT_LOADED = 4;
    public const uint VO_INVALID_STATE = 5;
    public const uint VO_NO_RESULT = 6;
    public const uint VO_MAX_RESOURCE_REACHED = 7;
    public const uint VO_BUFFER_TOO_SMALL = 8;

    public const int VO_PARAM_LINE_BREAKS_IN_LABEL = 1;
    public const int VO_PARAM_SPEED_QUALITY_COMPROMISE = 2;

    public const int VO_RESOURCE_OTHER = 0;
    public const int VO_RESOURCE_ALPHABET_KNOWLEDGE = 3;
    public const int VO_RESOURCE_LINGUISTIC_KNOWLEDGE = 4;
    public const int VO_RESOURCE_HANDWRITING_KNOWLEDGE = 5;

    /// <summary>Unit index of the whole text in the result getters; words are 0..n-1.</summary>
    public const int VO_WHOLE_TEXT = -1;

    private const int MaxResources = 1024;
    private const int CandidateCount = 3;
    private const string LowerCase = "abcdefghijklmnopqrstuvwxyz";
    private const string UpperCaseAndDigits = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    private const string Digits = "0123456789";
    private const string OpenMarker = "\uDB80\uDC00";
    private const string CloseMarker = "\uDB80\uDC01";

    private static readonly object s_lock = new object();
    private static int s_crtClients;

    // ---------------------------------------------------------------- C runtime

    /// <summary>Registers one more client of the runtime; returns non-zero (success).</summary>
    public static int __crt_dll_initialize()
    {
        lock (s_lock)
        {
            s_crtClients++;
        }
        return 1;
    }

    /// <summary>Unregisters a client of the runtime; returns non-zero (success), also with no client.</summary>
    public static int __crt_dll_terminate()
    {
        lock (s_lock)
        {
            if (s_crtClients > 0)
                s_crtClients--;
        }
        return 1;
    }

    /// <summary>Length of a zero-terminated byte string.</summary>
    public static uint strlen(sbyte* s)
    {
        uint n = 0;
        while (s[n] != 0)
            n++;
        return n;
    }

    // ---------------------------------------------------------------- API instance

    public static uint voInstallApi(void** phApi)
    {
        if (phApi == null)
            return VO_INVALID_PARAMETER;
        lock (s_lock)
        {
            if (s_crtClients == 0)
                return VO_LICENSE_NOT_VALID;
        }
        *phApi = ToHandle(new Api());
        return VO_OK;
    }

    public static uint voUninstallApi(void* hApi)
    {
        Api api = FromHandle<Api>(hApi);
        if (api == null)
            return VO_INVALID_HANDLE;
        FreeHandle(hApi);
        return VO_OK;
    }

    // ---------------------------------------------------------------- contexts

    public static uint voCreateHandwritingContext(void* hApi, void** phCtx)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        if (phCtx == null)
            return VO_INVALID_PARAMETER;
        *phCtx = ToHandle(new Context());
        return VO_OK;
    }

    public static uint voDestroyHandwritingContext(void* hApi, void* hCtx)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        lock (api)
        {
            foreach (Resource res in ctx.Resources)
                Release(api, res);
            ctx.Resources.Clear();
        }
        FreeHandle(hCtx);
        return VO_OK;
    }

    public static uint voSetParameter(void* hApi, void* hCtx, int parameter, int value)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        switch (parameter)
        {
            case VO_PARAM_LINE_BREAKS_IN_LABEL:
                ctx.LineBreaksInLabel = value != 0;
                return VO_OK;
            case VO_PARAM_SPEED_QUALITY_COMPROMISE:
                if (value < 0 || value > 255)
                    return VO_INVALID_PARAMETER;
                ctx.SpeedQuality = value;
                return VO_OK;
        }
        return VO_INVALID_PARAMETER;
    }

    // ---------------------------------------------------------------- resources

    /// <summary>Loads a resource by file name (UTF-8, zero-terminated).</summary>
    public static uint voLoadResource(void* hApi, sbyte* fileName, void** phRes)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        if (fileName == null || phRes == null)
            return VO_INVALID_PARAMETER;
        string name = Utf8(fileName, (int)strlen(fileName));
        if (name.Length == 0)
            return VO_INVALID_PARAMETER;
        Resource res = new Resource();
        res.FileName = name;
        res.Type = KindFromName(Path.GetFileName(name));
        return AddResource(api, res, phRes);
    }

    public static uint voGetResourceType(void* hApi, void* hRes, int* type)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        Resource res = FromHandle<Resource>(hRes);
        if (res == null)
            return VO_INVALID_HANDLE;
        *type = res.Type;
        return VO_OK;
    }

    public static uint voReleaseResource(void* hApi, void* hRes)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        Resource res = FromHandle<Resource>(hRes);
        if (res == null)
            return VO_INVALID_HANDLE;
        lock (api)
        {
            Release(api, res);
        }
        return VO_OK;
    }

    public static uint voAttachResource(void* hApi, void* hCtx, void* hRes)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        Resource res = FromHandle<Resource>(hRes);
        if (res == null)
            return VO_INVALID_HANDLE;
        lock (api)
        {
            res.RefCount++;
            ctx.Resources.Add(res);
        }
        return VO_OK;
    }

    /// <summary>Creates an empty user lexicon resource.</summary>
    public static uint voCreateLexicon(void* hApi, void** phRes)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        if (phRes == null)
            return VO_INVALID_PARAMETER;
        Resource res = new Resource();
        res.Type = VO_RESOURCE_LINGUISTIC_KNOWLEDGE;
        res.Words = new Hashtable();
        return AddResource(api, res, phRes);
    }

    /// <summary>Adds a word (UTF-8, length in bytes) to a user lexicon resource.</summary>
    public static uint voAddWordToLexicon(void* hApi, void* hRes, byte* word, int length)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        Resource res = FromHandle<Resource>(hRes);
        if (res == null || res.Words == null)
            return VO_INVALID_HANDLE;
        if (word == null || length <= 0)
            return VO_INVALID_PARAMETER;
        lock (api)
        {
            res.Words[Utf8((sbyte*)word, length)] = true;
        }
        return VO_OK;
    }

    /// <summary>Tells whether a word (UTF-8) is in one of the user lexicons attached to the context.</summary>
    public static uint voIsInLexicons(void* hApi, void* hCtx, byte* word, int length, int* found)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (word == null || length <= 0 || found == null)
            return VO_INVALID_PARAMETER;
        string w = Utf8((sbyte*)word, length);
        *found = 0;
        lock (api)
        {
            foreach (Resource res in ctx.Resources)
            {
                if (res.Words != null && res.Words.ContainsKey(w))
                {
                    *found = 1;
                    break;
                }
            }
        }
        return VO_OK;
    }

    /// <summary>
    /// Compiles a regular expression (UTF-8) against a character set resource file (may be null) into a
    /// resource. Only its syntax is checked.
    /// </summary>
    public static uint voCreateRegularExpression(void* hApi, byte* expression, int length, sbyte* charSetFileName, void** phRes)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        if (expression == null || length <= 0 || phRes == null)
            return VO_INVALID_PARAMETER;
        string pattern = Utf8((sbyte*)expression, length);
        try
        {
            new System.Text.RegularExpressions.Regex(pattern);
        }
        catch (ArgumentException)
        {
            return VO_INVALID_PARAMETER;
        }
        Resource res = new Resource();
        res.Type = VO_RESOURCE_LINGUISTIC_KNOWLEDGE;
        res.RegularExpression = pattern;
        res.FileName = charSetFileName == null ? null : Utf8(charSetFileName, (int)strlen(charSetFileName));
        return AddResource(api, res, phRes);
    }

    /// <summary>Maps an index of an alphabet (AK) resource to its character (UTF-16).</summary>
    public static uint voGetAlphabetCharacter(void* hApi, void* hResAK, ushort index, ushort* character)
    {
        Api api;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        Resource res = FromHandle<Resource>(hResAK);
        if (res == null || res.Type != VO_RESOURCE_ALPHABET_KNOWLEDGE)
            return VO_INVALID_HANDLE;
        string alphabet = LowerCase + UpperCaseAndDigits + " ";
        if (index >= alphabet.Length)
            return VO_INVALID_PARAMETER;
        *character = alphabet[index];
        return VO_OK;
    }

    // ---------------------------------------------------------------- ink

    public static uint voSetGuideBox(void* hApi, void* hCtx, int x, int y, int width, int height)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (width <= 0 || height <= 0)
            return VO_INVALID_PARAMETER;
        ctx.GuideBox = new int[] { x, y, width, height };
        return VO_OK;
    }

    /// <summary>Starts a boxed character: the strokes added next belong to it.</summary>
    public static uint voStartRecognitionUnit(void* hApi, void* hCtx)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        ctx.Units.Add(new Unit(ctx.Strokes.Count));
        return VO_OK;
    }

    public static uint voAddSpace(void* hApi, void* hCtx)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        Unit space = new Unit(ctx.Strokes.Count);
        space.IsSpace = true;
        ctx.Units.Add(space);
        return VO_OK;
    }

    public static uint voAddStroke(void* hApi, void* hCtx, float* x, float* y, int pointCount)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (x == null || y == null || pointCount <= 0)
            return VO_INVALID_PARAMETER;
        Stroke s = new Stroke();
        s.PointCount = pointCount;
        s.MinX = s.MaxX = x[0];
        s.MinY = s.MaxY = y[0];
        for (int i = 1; i < pointCount; i++)
        {
            s.MinX = Math.Min(s.MinX, x[i]);
            s.MaxX = Math.Max(s.MaxX, x[i]);
            s.MinY = Math.Min(s.MinY, y[i]);
            s.MaxY = Math.Max(s.MaxY, y[i]);
        }
        ctx.Strokes.Add(s);
        return VO_OK;
    }

    // ---------------------------------------------------------------- recognition

    /// <summary>
    /// Recognizes the ink given since the last call, keeps the result for the getters below and clears
    /// the ink (strokes, units, guide box).
    /// </summary>
    public static uint voRecognize(void* hApi, void* hCtx)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (ctx.Strokes.Count == 0)
        {
            ctx.Result = null;
            return VO_NO_RESULT;
        }
        string alphabet;
        int circle;
        lock (api)
        {
            alphabet = Alphabet(ctx);
            circle = Circle(ctx);
        }
        ctx.Result = ctx.Units.Count > 0 ? RecognizeUnits(ctx, alphabet) : RecognizeFreeInk(ctx, alphabet, circle);
        ctx.Strokes.Clear();
        ctx.Units.Clear();
        ctx.GuideBox = null;
        return VO_OK;
    }

    public static uint voGetWordCount(void* hApi, void* hCtx, int* count)
    {
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (ctx.Result == null)
            return VO_NO_RESULT;
        *count = ctx.Result.Words.Count;
        return VO_OK;
    }

    /// <summary>Stroke and point extent of a word (or of the whole text with VO_WHOLE_TEXT).</summary>
    public static uint voGetUnitExtent(void* hApi, void* hCtx, int unit, int* firstStroke, int* firstPoint, int* lastStroke, int* lastPoint)
    {
        Word w;
        uint check = GetUnit(hApi, hCtx, unit, out w);
        if (check != VO_OK)
            return check;
        *firstStroke = w.FirstStroke;
        *firstPoint = 0;
        *lastStroke = w.LastStroke;
        *lastPoint = w.LastPoint;
        return VO_OK;
    }

    public static uint voGetCandidateCount(void* hApi, void* hCtx, int unit, int* count)
    {
        Word w;
        uint check = GetUnit(hApi, hCtx, unit, out w);
        if (check != VO_OK)
            return check;
        *count = w.Candidates.Length;
        return VO_OK;
    }

    /// <summary>
    /// Copies a candidate's label as zero-terminated UTF-8 into the buffer and gives its score.
    /// </summary>
    public static uint voGetCandidate(void* hApi, void* hCtx, int unit, int candidate, sbyte* label, int labelSize, float* score)
    {
        Word w;
        uint check = GetUnit(hApi, hCtx, unit, out w);
        if (check != VO_OK)
            return check;
        if (candidate < 0 || candidate >= w.Candidates.Length || label == null)
            return VO_INVALID_PARAMETER;
        byte[] bytes = Encoding.UTF8.GetBytes(w.Candidates[candidate]);
        if (bytes.Length + 1 > labelSize)
            return VO_BUFFER_TOO_SMALL;
        for (int i = 0; i < bytes.Length; i++)
            label[i] = (sbyte)bytes[i];
        label[bytes.Length] = 0;
        *score = w.Scores[candidate];
        return VO_OK;
    }

    /// <summary>Byte length (without terminator) of a candidate's UTF-8 label.</summary>
    public static uint voGetCandidateLength(void* hApi, void* hCtx, int unit, int candidate, int* length)
    {
        Word w;
        uint check = GetUnit(hApi, hCtx, unit, out w);
        if (check != VO_OK)
            return check;
        if (candidate < 0 || candidate >= w.Candidates.Length)
            return VO_INVALID_PARAMETER;
        *length = Encoding.UTF8.GetByteCount(w.Candidates[candidate]);
        return VO_OK;
    }

    // ---------------------------------------------------------------- engine internals

    private class Api
    {
        public int ResourceCount;
    }

    private class Resource
    {
        public string FileName;
        public int Type;
        public int RefCount = 1;
        public Hashtable Words;
        public string RegularExpression;
        public void* Handle;
    }

    private class Stroke
    {
        public int PointCount;
        public float MinX, MaxX, MinY, MaxY;
    }

    private class Unit
    {
        public Unit(int firstStroke)
        {
            FirstStroke = firstStroke;
        }
        public int FirstStroke;
        public bool IsSpace;
    }

    private class Word
    {
        public int FirstStroke, LastStroke, LastPoint;
        public string[] Candidates;
        public float[] Scores;
    }

    private class Result
    {
        public Word Text;
        public ArrayList Words = new ArrayList();
    }

    private class Context
    {
        public ArrayList Resources = new ArrayList();
        public ArrayList Strokes = new ArrayList();
        public ArrayList Units = new ArrayList();
        public int[] GuideBox;
        public bool LineBreaksInLabel;
        public int SpeedQuality = 128;
        public Result Result;
    }

    private static int KindFromName(string name)
    {
        string n = name.ToLowerInvariant();
        if (n.Contains("-ak-"))
            return VO_RESOURCE_ALPHABET_KNOWLEDGE;
        if (n.Contains("-hk"))
            return VO_RESOURCE_HANDWRITING_KNOWLEDGE;
        if (n.Contains("-lk-"))
            return VO_RESOURCE_LINGUISTIC_KNOWLEDGE;
        return VO_RESOURCE_OTHER;
    }

    /// <summary>The characters the context writes, from its attached resources' names.</summary>
    private static string Alphabet(Context ctx)
    {
        string alphabet = LowerCase;
        foreach (Resource res in ctx.Resources)
        {
            string n = res.FileName == null ? string.Empty : Path.GetFileName(res.FileName).ToLowerInvariant();
            if (n.Contains("-sk-") && n.Contains("upper"))
                return UpperCaseAndDigits;
            if ((n.Contains("-sk-") && n.Contains("digit")) || n.Contains("-lk-number"))
                alphabet = Digits;
        }
        return alphabet;
    }

    /// <summary>
    /// Index of the circle of a tag: the first or last stroke when its box encloses all the others and
    /// a regular expression of the context holds the tag markers; otherwise -1.
    /// </summary>
    private static int Circle(Context ctx)
    {
        bool markers = false;
        foreach (Resource res in ctx.Resources)
            markers |= res.RegularExpression != null && res.RegularExpression.Contains(OpenMarker) && res.RegularExpression.Contains(CloseMarker);
        int last = ctx.Strokes.Count - 1;
        if (!markers || last == 0)
            return -1;
        return Encloses(ctx.Strokes, 0) ? 0 : Encloses(ctx.Strokes, last) ? last : -1;
    }

    private static bool Encloses(ArrayList strokes, int index)
    {
        Stroke c = (Stroke)strokes[index];
        foreach (Stroke s in strokes)
            if (s.MinX < c.MinX || s.MaxX > c.MaxX || s.MinY < c.MinY || s.MaxY > c.MaxY)
                return false;
        return true;
    }

    private static char Letter(string alphabet, int pointCount, float width, float h)
    {
        int index = (pointCount + (int)(10 * width / h)) % alphabet.Length;
        return alphabet[index];
    }

    private static float MeanHeight(ArrayList strokes)
    {
        float sum = 0;
        foreach (Stroke s in strokes)
            sum += s.MaxY - s.MinY;
        return Math.Max(1f, sum / strokes.Count);
    }

    private static Result RecognizeFreeInk(Context ctx, string alphabet, int circle)
    {
        ArrayList letters = new ArrayList(ctx.Strokes);
        if (circle >= 0)
            letters.RemoveAt(circle);
        float h = MeanHeight(letters);
        Result result = new Result();
        StringBuilder text = new StringBuilder(circle >= 0 ? OpenMarker : "");
        StringBuilder word = null;
        Word current = null;
        float lineBottom = 0, wordRight = 0;
        for (int i = 0; i < ctx.Strokes.Count; i++)
        {
            if (i == circle)
                continue;
            Stroke s = (Stroke)ctx.Strokes[i];
            bool newLine = current == null || s.MinY > lineBottom;
            bool newWord = newLine || s.MinX > wordRight + h / 2;
            if (newWord)
            {
                if (current != null)
                {
                    Finish(current, word.ToString());
                    text.Append(newLine ? (ctx.LineBreaksInLabel ? '\n' : ' ') : ' ');
                }
                current = new Word();
                current.FirstStroke = i;
                result.Words.Add(current);
                word = new StringBuilder(circle >= 0 && result.Words.Count == 1 ? OpenMarker : "");
                if (newLine)
                    lineBottom = s.MaxY;
                wordRight = s.MaxX;
            }
            char c = Letter(alphabet, s.PointCount, s.MaxX - s.MinX, h);
            word.Append(c);
            text.Append(c);
            current.LastStroke = i;
            current.LastPoint = s.PointCount - 1;
            lineBottom = Math.Max(lineBottom, s.MaxY);
            wordRight = Math.Max(wordRight, s.MaxX);
        }
        if (circle >= 0)
        {
            // The markers stand for the circle: the first word starts at it, the last ends at it.
            word.Append(CloseMarker);
            text.Append(CloseMarker);
            if (circle == 0)
                ((Word)result.Words[0]).FirstStroke = 0;
            else
            {
                current.LastStroke = circle;
                current.LastPoint = ((Stroke)ctx.Strokes[circle]).PointCount - 1;
            }
        }
        Finish(current, word.ToString());
        result.Text = WholeText(ctx, text.ToString());
        return result;
    }

    private static Result RecognizeUnits(Context ctx, string alphabet)
    {
        float h = MeanHeight(ctx.Strokes);
        Result result = new Result();
        StringBuilder text = new StringBuilder();
        StringBuilder word = null;
        Word current = null;
        for (int u = 0; u < ctx.Units.Count; u++)
        {
            Unit unit = (Unit)ctx.Units[u];
            int end = u + 1 < ctx.Units.Count ? ((Unit)ctx.Units[u + 1]).FirstStroke : ctx.Strokes.Count;
            if (unit.IsSpace || end <= unit.FirstStroke)
            {
                if (current != null)
                {
                    Finish(current, word.ToString());
                    current = null;
                    text.Append(' ');
                }
                continue;
            }
            int points = 0;
            float minX = float.MaxValue, maxX = float.MinValue;
            for (int i = unit.FirstStroke; i < end; i++)
            {
                Stroke s = (Stroke)ctx.Strokes[i];
                points += s.PointCount;
                minX = Math.Min(minX, s.MinX);
                maxX = Math.Max(maxX, s.MaxX);
            }
            if (current == null)
            {
                current = new Word();
                current.FirstStroke = unit.FirstStroke;
                result.Words.Add(current);
                word = new StringBuilder();
            }
            char c = Letter(alphabet, points + (end - unit.FirstStroke), maxX - minX, h);
            word.Append(c);
            text.Append(c);
            current.LastStroke = end - 1;
            current.LastPoint = ((Stroke)ctx.Strokes[end - 1]).PointCount - 1;
        }
        if (current != null)
            Finish(current, word.ToString());
        result.Text = WholeText(ctx, text.ToString().TrimEnd(' '));
        return result;
    }

    private static Word WholeText(Context ctx, string text)
    {
        Word whole = new Word();
        whole.FirstStroke = 0;
        whole.LastStroke = ctx.Strokes.Count - 1;
        whole.LastPoint = ((Stroke)ctx.Strokes[ctx.Strokes.Count - 1]).PointCount - 1;
        Finish(whole, text);
        return whole;
    }

    private static void Finish(Word w, string label)
    {
        string swapped = label.Length == 0 ? label :
            (char.IsUpper(label[0]) ? char.ToLowerInvariant(label[0]) : char.ToUpperInvariant(label[0])) + label.Substring(1);
        char[] reversed = label.ToCharArray();
        Array.Reverse(reversed);
        w.Candidates = new string[] { label, swapped, new string(reversed) };
        w.Scores = new float[] { 0.9f, 0.6f, 0.3f };
    }

    private static uint GetUnit(void* hApi, void* hCtx, int unit, out Word w)
    {
        w = null;
        Api api;
        Context ctx;
        uint check = CheckContext(hApi, hCtx, out api, out ctx);
        if (check != VO_OK)
            return check;
        if (ctx.Result == null)
            return VO_NO_RESULT;
        if (unit == VO_WHOLE_TEXT)
            w = ctx.Result.Text;
        else if (unit >= 0 && unit < ctx.Result.Words.Count)
            w = (Word)ctx.Result.Words[unit];
        else
            return VO_INVALID_PARAMETER;
        return VO_OK;
    }

    private static uint AddResource(Api api, Resource res, void** phRes)
    {
        lock (api)
        {
            if (api.ResourceCount >= MaxResources)
                return VO_MAX_RESOURCE_REACHED;
            api.ResourceCount++;
        }
        res.Handle = ToHandle(res);
        *phRes = res.Handle;
        return VO_OK;
    }

    private static void Release(Api api, Resource res)
    {
        res.RefCount--;
        if (res.RefCount == 0)
        {
            api.ResourceCount--;
            FreeHandle(res.Handle);
        }
    }

    private static uint CheckApi(void* hApi, out Api api)
    {
        api = null;
        lock (s_lock)
        {
            if (s_crtClients == 0)
                return VO_LICENSE_NOT_VALID;
        }
        api = FromHandle<Api>(hApi);
        return api == null ? VO_INVALID_HANDLE : VO_OK;
    }

    private static uint CheckContext(void* hApi, void* hCtx, out Api api, out Context ctx)
    {
        ctx = null;
        uint check = CheckApi(hApi, out api);
        if (check != VO_OK)
            return check;
        ctx = FromHandle<Context>(hCtx);
        return ctx == null ? VO_INVALID_HANDLE : VO_OK;
    }

    private static string Utf8(sbyte* bytes, int length)
    {
        return new string(bytes, 0, length, Encoding.UTF8);
    }

    private static void* ToHandle(object o)
    {
        return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(o));
    }

    private static T FromHandle<T>(void* handle) where T : class
    {
        if (handle == null)
            return null;
        try
        {
            return GCHandle.FromIntPtr((IntPtr)handle).Target as T;
        }
        catch (InvalidOperationException)
        {
            return null;
        }
    }

    private static void FreeHandle(void* handle)
    {
        GCHandle.FromIntPtr((IntPtr)handle).Free();
    }
}
