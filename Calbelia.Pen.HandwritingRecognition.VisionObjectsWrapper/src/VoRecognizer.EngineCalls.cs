using System;
using System.Text;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
    /// <summary>
    /// Engine calls shared by the recognizers: API start, resources, lexicons, ink and results.
    /// Every engine call returning non zero throws a <c>VoApiCallException</c>.
    /// </summary>
    public abstract partial class VoRecognizer
    {
        private const int ParamLineBreaksInLabel = 1;
        private const int ParamSpeedQualityCompromise = 2;
        private const int WholeText = -1;

        /// <summary>
        /// Starts the VOAPI instance shared by every recognizer of the process, once.
        /// The C runtime is initialized first, as the engine requires.
        /// </summary>
        /// <exception cref="CrtDllException">The C runtime could not be initialized.</exception>
        /// <exception cref="VoApiCallException">Thrown when the VOAPI returns a non zero value.</exception>
        public static unsafe void Initialize()
        {
            if (m_hApi == null)
            {
                CrtDll.Initialize();
                void* hApi = null;
                Check("voInstallApi", Module.voInstallApi(&hApi));
                m_hApi = hApi;
            }//if
        }//Initialize

        /// <summary>
        /// Loads a resource from a file with the given API instance.
        /// </summary>
        protected static unsafe void* LoadResourceFromFile(String fileName, void* hApi)
        {
            void* hRes = null;
            byte[] name = Utf8z(fileName);
            fixed (byte* pName = name)
            {
                Check("voLoadResource", Module.voLoadResource(hApi, (sbyte*)pName, &hRes));
            }
            return hRes;
        }//LoadResourceFromFile

        /// <summary>
        /// Creates the handwriting context of this recognizer.
        /// </summary>
        protected unsafe void CreateContext()
        {
            void* hCtx = null;
            Check("voCreateHandwritingContext", Module.voCreateHandwritingContext(GetApi(), &hCtx));
            SetContext(hCtx);
        }//CreateContext

        /// <summary>
        /// Loads a resource file and attaches it to the handwriting context. Alphabet and handwriting
        /// knowledge are kept as the AK and HK resources; other resources are held by the context only.
        /// </summary>
        public unsafe void AttachResource(String fileName)
        {
            if (GetContext() == null)
            {
                CreateContext();
            }//if
            void* hRes = LoadResourceFromFile(fileName);
            try
            {
                Check("voAttachResource", Module.voAttachResource(GetApi(), GetContext(), hRes));
                int type;
                Check("voGetResourceType", Module.voGetResourceType(GetApi(), hRes, &type));
                if (type == (int)ResourceType.AlphabetKnowledge && GetAkResource() == null)
                {
                    SetAkResource(hRes);
                    hRes = null;
                }//if
                else if (type == (int)ResourceType.HandwritingKnowledge && GetHkResource() == null)
                {
                    SetHkResource(hRes);
                    hRes = null;
                }//else if
            }//try
            finally
            {
                if (hRes != null)
                {
                    ReleaseResource(hRes);
                }//if
            }//finally
        }//AttachResource

        /// <summary>
        /// Keeps (or not) the line breaks of the ink in the recognized label.
        /// </summary>
        public unsafe void EnableLineBreaksInLabel(bool enable)
        {
            Check("voSetParameter", Module.voSetParameter(GetApi(), GetContext(), ParamLineBreaksInLabel, enable ? 1 : 0));
        }//EnableLineBreaksInLabel

        /// <summary>
        /// Sets the speed/quality compromise, 0 (fastest) to 255 (most precise).
        /// </summary>
        public unsafe void SetSpeedQualityCompromize(int value)
        {
            Check("voSetParameter", Module.voSetParameter(GetApi(), GetContext(), ParamSpeedQualityCompromise, value));
        }//SetSpeedQualityCompromize

        /// <summary>
        /// Creates the lexicon editor of this recognizer (see <c>DestroyLexiconEditor</c>).
        /// </summary>
        public unsafe void CreateLexiconEditor()
        {
            DestroyLexiconEditor();
            m_pLexiconEditor = new VoLexiconEditor(GetApi());
        }//CreateLexiconEditor

        public void AddWordToLexiconEditor(String word)
        {
            m_pLexiconEditor.AddWord(word);
        }//AddWordToLexiconEditor

        /// <summary>
        /// Attaches the lexicon built by the editor to the handwriting context.
        /// </summary>
        public unsafe void AttachLexiconResource()
        {
            m_pLexiconEditor.AttachResource(GetContext());
        }//AttachLexiconResource

        /// <summary>
        /// Tells whether a word is in the lexicons attached to the handwriting context.
        /// </summary>
        public unsafe bool IsInLexicons(String word)
        {
            int found = 0;
            byte[] utf8 = Encoding.UTF8.GetBytes(word);
            fixed (byte* pWord = utf8)
            {
                Check("voIsInLexicons", Module.voIsInLexicons(GetApi(), GetContext(), pWord, utf8.Length, &found));
            }
            return found != 0;
        }//IsInLexicons

        public unsafe void SetGuideBox(int x, int y, int width, int height)
        {
            Check("voSetGuideBox", Module.voSetGuideBox(GetApi(), GetContext(), x, y, width, height));
        }//SetGuideBox

        public unsafe void StartRecognitionUnit()
        {
            Check("voStartRecognitionUnit", Module.voStartRecognitionUnit(GetApi(), GetContext()));
        }//StartRecognitionUnit

        public unsafe void AddSpace()
        {
            Check("voAddSpace", Module.voAddSpace(GetApi(), GetContext()));
        }//AddSpace

        /// <summary>
        /// Gives one stroke (its points' coordinates) to the engine.
        /// </summary>
        public unsafe void AddStroke(float[] posX, float[] posY)
        {
            fixed (float* x = posX)
            fixed (float* y = posY)
            {
                Check("voAddStroke", Module.voAddStroke(GetApi(), GetContext(), x, y, Math.Min(posX.Length, posY.Length)));
            }
        }//AddStroke

        /// <summary>
        /// Recognizes the ink given since the last recognition. Fills the candidates of the whole text
        /// (<paramref name="line"/>) and, for each word, its stroke/point extent and candidates; the
        /// words past the last one keep a zero Count.
        /// </summary>
        public unsafe void RecognizeLineAndGetResult(ResultUnitType line, ResultUnitType[] words)
        {
            Check("voRecognize", Module.voRecognize(GetApi(), GetContext()));

            FillUnit(WholeText, ref line);

            int wordCount;
            Check("voGetWordCount", Module.voGetWordCount(GetApi(), GetContext(), &wordCount));
            for (int i = 0; i < words.Length; i++)
            {
                if (i < wordCount)
                {
                    FillUnit(i, ref words[i]);
                }//if
                else
                {
                    words[i].Count = 0;
                }//else
            }//for
        }//RecognizeLineAndGetResult

        private unsafe void FillUnit(int unit, ref ResultUnitType result)
        {
            int firstStroke, firstPoint, lastStroke, lastPoint;
            Check("voGetUnitExtent", Module.voGetUnitExtent(GetApi(), GetContext(), unit, &firstStroke, &firstPoint, &lastStroke, &lastPoint));
            result.FirstStrokeIndex = firstStroke;
            result.FirstPointIndex = firstPoint;
            result.LastStrokeIndex = lastStroke;
            result.LastPointIndex = lastPoint;

            int count;
            Check("voGetCandidateCount", Module.voGetCandidateCount(GetApi(), GetContext(), unit, &count));
            if (result.Candidates == null)
            {
                result.Candidates = new CandidateType[count];
            }//if
            result.Count = Math.Min(count, result.Candidates.Length);
            for (int j = 0; j < result.Count; j++)
            {
                int length;
                Check("voGetCandidateLength", Module.voGetCandidateLength(GetApi(), GetContext(), unit, j, &length));
                sbyte[] label = new sbyte[length + 1];
                float score;
                fixed (sbyte* pLabel = label)
                {
                    Check("voGetCandidate", Module.voGetCandidate(GetApi(), GetContext(), unit, j, pLabel, label.Length, &score));
                    result.Candidates[j].pText = new String(pLabel, 0, (int)Module.strlen(pLabel), Encoding.UTF8);
                }
                result.Candidates[j].Score = score;
            }//for
        }//FillUnit

        /// <summary>
        /// Throws a <c>VoApiCallException</c> for a non zero engine return.
        /// </summary>
        internal static void Check(String call, uint error)
        {
            if (error != 0)
            {
                throw new VoApiCallException(call + ": ", error);
            }//if
        }//Check

        /// <summary>
        /// Zero-terminated UTF-8 bytes of a string.
        /// </summary>
        internal static byte[] Utf8z(String s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            byte[] result = new byte[bytes.Length + 1];
            Array.Copy(bytes, result, bytes.Length);
            return result;
        }//Utf8z
    }//VoRecognizer
}
