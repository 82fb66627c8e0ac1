using System;
using System.Text;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
    public sealed partial class VoHelper
    {
        /// <summary>
        /// Class id of an index of the alphabet defined by an AK resource.
        /// </summary>
        /// <exception cref="VoApiCallException">
        /// Thrown when the VOAPI returns a non zero value.
        /// </exception>
        public static unsafe ushort AlphabetIndexToClassId(void* hApi, void* hresAK, ushort index)
        {
            ushort c;
            VoRecognizer.Check("voGetAlphabetCharacter", Module.voGetAlphabetCharacter(hApi, hresAK, index, &c));
            return ToClassId(c);
        }

        /// <summary>
        /// Writes the zero-terminated UTF-8 text of a class id (the first character the table maps to
        /// it) at the given address; an unknown class id writes an empty string.
        /// </summary>
        public static unsafe void ClassIdToString(ushort classId, sbyte* @string)
        {
            int written = 0;
            for (int i = 0; classId != 0 && LABEL_CLASS_ID_EQUIVALENCES[i].Char != 0; i++)
            {
                if (LABEL_CLASS_ID_EQUIVALENCES[i].ClassId == classId)
                {
                    byte[] utf8 = Encoding.UTF8.GetBytes(new char[] { (char)LABEL_CLASS_ID_EQUIVALENCES[i].Char });
                    for (; written < utf8.Length; written++)
                    {
                        @string[written] = (sbyte)utf8[written];
                    }
                    break;
                }
            }
            @string[written] = 0;
        }
    }
}
