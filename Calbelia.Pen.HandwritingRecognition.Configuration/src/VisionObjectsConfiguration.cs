/*
 * Builds, stores and queries the XML configuration that tells the handwriting recognizer which
 * resource files to load for each language, field type and writing style. The configuration is a
 * VoConfig object read lazily from a file beside the executing assembly through the private
 * Instance property. If that file is missing or cannot be deserialized, Load falls back to
 * CreateDefault, which builds a built-in table and writes it out through Save. Each public query
 * comes in two overloads: one reads the cached Instance, the other takes an explicit VoConfig, and
 * both turn relative paths into absolute ones, falling back to an install folder read from the
 * registry when a path does not exist. Three boolean switches are kept apart from the XML, in an
 * "Hwr" profile section opened by the static constructor.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Calbelia.Diagnostics.Log;
using Calbelia;
using Calbelia.Pen.Ink.HandwrittenData;

/////////////////////////////////////////////////////////////////////////////////////////////////////////////
//
// VisionObjects xml configuration file generator
//
// Content	: This file may be used to generate automatically the VisionObjects Configuration file.
//  Create instance of the VisionObjectsConfiguration class and serialize it.
//
/////////////////////////////////////////////////////////////////////////////////////////////////////////////
using System.Linq;
using Microsoft.Win32;
using Calbelia.Profile;

namespace Calbelia.Pen.HandwritingRecognition
{
    /// <summary>
    /// Provides VisionObjects configuration (Resources path, lexicon, style..) methods.
    /// According to the VisionObjects integration.
    /// </summary>
    public class VisionObjectsConfiguration
    {
        /// <summary>
        /// Holds the profile entry names and their default values for the three boolean switches at
        /// the end of the class.
        /// </summary>
        private class Constants
        {
            public class Entry
            {
                /// <summary>
                /// Entry names used as keys in the profile section; the getters and setters below
                /// must use the same name for a value to round-trip.
                /// </summary>
                public const string UseMsProfile = "UseMsProfile";
                public const string UseMsnProfile = "UseMsnProfile";
                public const string UseMsnDictionary = "UseMsnDictionary";
            }
            public class Default
            {
                /// <summary>
                /// Values returned by the getters when the profile holds no value for an entry, so
                /// every switch reads as true until something sets it.
                /// </summary>
                public const bool UseMsProfile = true;
                public const bool UseMsnProfile = true;
                public const bool UseMsnDictionary = true;
            }
            /// <summary>
            /// Same text as the section name passed when the profile is opened in the static
            /// constructor, which uses its own literal; if the section is renamed, both places have
            /// to change together.
            /// </summary>
            public const string Section = "Hwr";
        }

        /// <summary>
        /// Public marker strings for callers outside this class; each is written as two UTF-16
        /// escape sequences, so its string Length is 2.
        /// </summary>
        public const string OpenSurroundingUTF16Char = "\uDB80\uDC00"; // Please refer to http://unicode.org/faq/private_use.html#pua4
        public const string CloseSurroundingUTF16Char = "\uDB80\uDC01";
        /// <summary>
        /// Relative name of the configuration file read by Instance; Load and Save resolve it
        /// against the directory of the executing assembly, not the current working directory.
        /// </summary>
        public const string FileName = "VisionObjectsConfig.xml";

        /// <summary>
        /// Shared logger that records load and save failures and the warning issued when the
        /// configuration file is absent.
        /// </summary>
        [NonSerialized]
        private static Log Log = new Log();

        /// <summary>
        /// Profil hwr
        /// </summary>
        [NonSerialized]
        private static ISingleSectionProfile m_hwr = null;

        /// <summary>
        /// Runs once before the first use of any static member, so m_hwr is always set before the
        /// UseMyScript properties read or write it.
        /// </summary>
        static VisionObjectsConfiguration()
        {
            // Settings are initialised first, before the profile for the current product is opened
            // on the next line.
            Settings.Initialize();
            m_hwr = new SingleSectionProfile(ProfileRepository.CurrentProduct, "Hwr");
        }

        /// <summary>
        /// Cache behind Instance; it stays null until the first query through a parameterless
        /// overload, and because it is protected a derived class can replace it before that
        /// happens.
        /// </summary>
        protected static VoConfig m_config = null;
        /// <summary>
        /// Lazily loaded configuration used by every overload that takes no VoConfig argument.
        /// </summary>
        private static VoConfig Instance
        {
            get
            {
                // On first access the file is loaded, or the defaults are built and written if the
                // load fails, and the result is kept for every later call.
                if (m_config == null)
                {
                    // Load returns either the deserialized configuration or a newly built default,
                    // so later reads skip the file system entirely.
                    return m_config = Load(VisionObjectsConfiguration.FileName);

                }
                return m_config;
            }
        }
        /// <summary>
        /// Creates the default configuration and saves it to the given file.
        /// </summary>
        /// <returns>The default configuration.</returns>
        public static VoConfig CreateDefault(string fileName)
        {
            // Builds the built-in configuration in memory, then writes it to fileName before
            // returning it, so the returned object and the file match.
            VoConfig config = new VoConfig();

            // A relative path; GetCharSetResourcePath resolves it against the assembly directory
            // and then against the registry install folder.
            config.CharSetFile = ".\\vores\\charset-ISO-10646-UCS-4.res";

            // One base folder per language code; GetResourcePath looks an entry up by its
            // IsoLanguage, and every per-field file name below is combined with that folder.
            config.ResourcePaths = new ResourcePath[] {
                new ResourcePath("en-us", ".\\vores\\en-us\\"),
                new ResourcePath("en-uk", ".\\vores\\en-uk\\"),
                new ResourcePath("de", ".\\vores\\de\\"),
                new ResourcePath("fr", ".\\vores\\fr\\"),
                new ResourcePath("it", ".\\vores\\it\\"),
                new ResourcePath("es", ".\\vores\\es\\"),
                new ResourcePath("sv", ".\\vores\\sv\\"),
                new ResourcePath("nl", ".\\vores\\nl\\"),
            };

            // Per-language file names read by GetFreeLkResourcePath; each is combined with the
            // language folder from ResourcePaths.
            config.FreeLkResourceFiles = new ResourcePath[] {
                new ResourcePath("en-us", "en[us]-lk-free.res"),
                new ResourcePath("en-uk", "en[uk]-lk-free.res"),
                new ResourcePath("de", "de-lk-free.res"),
                new ResourcePath("fr", "fr-lk-free.res"),
                new ResourcePath("it", "it-lk-free.res"),
                new ResourcePath("es", "es-lk-free.res"),
                new ResourcePath("sv", "sv-lk-free.res"),
                new ResourcePath("nl", "nl-lk-free.res"),
            };

            // Cursive file names read by GetMyScriptCursiveResourcePath; they are placed under a
            // profile folder rather than under ResourcePaths.
            config.MyScriptCursiveResourceFiles = new ResourcePath[] {
                new ResourcePath("en-us", "en[us]-ak-cur.res"),
                new ResourcePath("en-uk", "en[uk]-ak-cur.res"),
                new ResourcePath("de", "de-ak-cur.res"),
                new ResourcePath("fr", "fr-ak-cur.res"),
                new ResourcePath("it", "it-ak-cur.res"),
                new ResourcePath("es", "es-ak-cur.res"),
                new ResourcePath("sv", "sv-ak-cur.res"),
                new ResourcePath("nl", "nl-ak-cur.res"),
            };

            // Isolated file names read by GetMyScriptIsolatedResourcePath, resolved under the same
            // profile folder as the cursive ones.
            config.MyScriptIsolatedResourceFiles = new ResourcePath[] {
                new ResourcePath("en-us", "en[us]-hk.res"),
                new ResourcePath("en-uk", "en[uk]-hk.res"),
                new ResourcePath("de", "de-hk.res"),
                new ResourcePath("fr", "fr-hk.res"),
                new ResourcePath("it", "it-hk.res"),
                new ResourcePath("es", "es-hk.res"),
                new ResourcePath("sv", "sv-hk.res"),
                new ResourcePath("nl", "nl-hk.res"),
            };

            // Cursive adaptation file names read by GetMyScriptNotesAdaptationCursiveResourcePath,
            // resolved under a "profiles" folder of the MyScriptNotesConfiguration path.
            config.MyScriptNotesAdaptationCursiveResourceFiles = new ResourcePath[] {
                new ResourcePath("en-us", "en[us]-ak-cursive-adapt.res"),
                new ResourcePath("en-uk", "en[uk]-ak-cursive-adapt.res"),
                new ResourcePath("de", "de-ak-cursive-adapt.res"),
                new ResourcePath("fr", "fr-ak-cursive-adapt.res"),
                new ResourcePath("it", "it-ak-cursive-adapt.res"),
                new ResourcePath("es", "es-ak-cursive-adapt.res"),
                new ResourcePath("sv", "sv-ak-cursive-adapt.res"),
                new ResourcePath("nl", "nl-ak-cursive-adapt.res"),
            };

            // Isolated adaptation file names read by
            // GetMyScriptNotesAdaptationIsolatedResourcePath, resolved the same way as the cursive
            // adaptation files.
            config.MyScriptNotesAdaptationIsolatedResourceFiles = new ResourcePath[] {
                new ResourcePath("en-us", "en[us]-hk-adapt.res"),
                new ResourcePath("en-uk", "en[uk]-hk-adapt.res"),
                new ResourcePath("de", "de-hk-adapt.res"),
                new ResourcePath("fr", "fr-hk-adapt.res"),
                new ResourcePath("it", "it-hk-adapt.res"),
                new ResourcePath("es", "es-hk-adapt.res"),
                new ResourcePath("sv", "sv-hk-adapt.res"),
                new ResourcePath("nl", "nl-hk-adapt.res"),
            };

            // Field table keyed by field name; GetResourceFilePathNames looks a field up by the
            // ContentType name, then picks a style, then a language, so a lookup only succeeds for
            // combinations listed here. For example, "tag" has only a Handprint entry, and "time"
            // and "date" have only a Cursive entry. The text, emailAddress, emailAddressList and
            // free fields pass two extra boolean arguments set to true, while textMatcher passes
            // both as false.
            config.Fields = new Field[] {
                new Field("text", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, true, true, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("en[us]-lk-text.res"),
                            new ResourceFile("en[us]-lk-grm.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("en[uk]-lk-text.res"),
                            new ResourceFile("en[uk]-lk-grm.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("de-lk-text.res"),
                            new ResourceFile("de-lk-grm.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("fr-lk-text.res"),
                            new ResourceFile("fr-lk-grm.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("it-lk-text.res"),
                            new ResourceFile("it-lk-grm.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("es-lk-text.res"),
                            new ResourceFile("es-lk-grm.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("sv-lk-text.res"),
                            new ResourceFile("sv-lk-grm.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("nl-lk-text.res"),
                            new ResourceFile("nl-lk-grm.res"),
                        }),
                    }),
                    new Recognition(HandwritingStyleType.Isolated, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-iso.res"),
                            new ResourceFile("en[us]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-iso.res"),
                            new ResourceFile("en[uk]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-iso.res"),
                            new ResourceFile("de-sk-upper+digit+symbol.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-iso.res"),
                            new ResourceFile("fr-sk-upper+digit+symbol.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-iso.res"),
                            new ResourceFile("it-sk-upper+digit+symbol.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-iso.res"),
                            new ResourceFile("es-sk-upper+digit+symbol.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-iso.res"),
                            new ResourceFile("sv-sk-upper+digit+symbol.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-iso.res"),
                            new ResourceFile("nl-sk-upper+digit+symbol.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                    new Recognition(HandwritingStyleType.Handprint, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-hpr.res"),
                            new ResourceFile("en[us]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-hpr.res"),
                            new ResourceFile("en[uk]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-hpr.res"),
                            new ResourceFile("de-sk-upper+digit+symbol.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-hpr.res"),
                            new ResourceFile("fr-sk-upper+digit+symbol.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-hpr.res"),
                            new ResourceFile("it-sk-upper+digit+symbol.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-hpr.res"),
                            new ResourceFile("es-sk-upper+digit+symbol.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-hpr.res"),
                            new ResourceFile("sv-sk-upper+digit+symbol.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-hpr.res"),
                            new ResourceFile("nl-sk-upper+digit+symbol.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    })
                }),
                new Field("number", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("en[us]-lk-number.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("en[uk]-lk-number.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("de-lk-number.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("fr-lk-number.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("it-lk-number.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("es-lk-number.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("sv-lk-number.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("nl-lk-number.res"),
                        }),
                    }),
                    new Recognition(HandwritingStyleType.Isolated, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-iso.res"),
                            new ResourceFile("en[us]-sk-digit.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-iso.res"),
                            new ResourceFile("en[uk]-sk-digit.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-iso.res"),
                            new ResourceFile("de-sk-digit.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-iso.res"),
                            new ResourceFile("fr-sk-digit.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-iso.res"),
                            new ResourceFile("it-sk-digit.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-iso.res"),
                            new ResourceFile("es-sk-digit.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-iso.res"),
                            new ResourceFile("sv-sk-digit.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-iso.res"),
                            new ResourceFile("nl-sk-digit.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                    new Recognition(HandwritingStyleType.Handprint, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-hpr.res"),
                            new ResourceFile("en[us]-sk-digit.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-hpr.res"),
                            new ResourceFile("en[uk]-sk-digit.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-hpr.res"),
                            new ResourceFile("de-sk-digit.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-hpr.res"),
                            new ResourceFile("fr-sk-digit.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-hpr.res"),
                            new ResourceFile("it-sk-digit.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-hpr.res"),
                            new ResourceFile("es-sk-digit.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-hpr.res"),
                            new ResourceFile("sv-sk-digit.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-hpr.res"),
                            new ResourceFile("nl-sk-digit.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    })
                }),
                new Field("tag", new Recognition[] {
                    new Recognition(HandwritingStyleType.Handprint, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-hpr.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-hpr.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-hpr.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-hpr.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-hpr.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-hpr.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-hpr.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-hpr.res"),
                        }),
                    }),
                }),
                new Field("time", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_time.res"),
                            new ResourceFile("inter-lk-numeric_time.res"),
                        }),
                    }),
                }),
                new Field("date", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("inter-sk-numeric_date.res"),
                            new ResourceFile("inter-lk-numeric_date.res"),
                        }),
                    }),
                }),
                new Field("emailAddress", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, true, true, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("en[us]-lk-email.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("en[uk]-lk-email.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("de-lk-email.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("fr-lk-email.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("it-lk-email.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("es-lk-email.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("sv-lk-email.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("nl-lk-email.res"),
                        }),
                    }),
                }),
                new Field("emailAddressList", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, true, true, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                }),
                new Field("free", new Recognition[] {
                    new Recognition(HandwritingStyleType.Cursive, true, true, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-cur.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-cur.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-cur.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-cur.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-cur.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-cur.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-cur.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-cur.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                }),
                new Field("separator", new Recognition[] {
                    new Recognition(HandwritingStyleType.Isolated, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-iso.res"),
                            new ResourceFile("en[us]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-iso.res"),
                            new ResourceFile("en[uk]-sk-upper+digit+symbol.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-iso.res"),
                            new ResourceFile("de-sk-upper+digit+symbol.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-iso.res"),
                            new ResourceFile("fr-sk-upper+digit+symbol.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-iso.res"),
                            new ResourceFile("it-sk-upper+digit+symbol.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-iso.res"),
                            new ResourceFile("es-sk-upper+digit+symbol.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-iso.res"),
                            new ResourceFile("sv-sk-upper+digit+symbol.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-iso.res"),
                            new ResourceFile("nl-sk-upper+digit+symbol.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                }),
                new Field("textMatcher", new Recognition[] {
                    new Recognition(HandwritingStyleType.Isolated, false, false, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-iso.res"),
                            new ResourceFile("en[us]-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-iso.res"),
                            new ResourceFile("en[uk]-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-iso.res"),
                            new ResourceFile("de-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-iso.res"),
                            new ResourceFile("fr-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-iso.res"),
                            new ResourceFile("it-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-iso.res"),
                            new ResourceFile("es-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-iso.res"),
                            new ResourceFile("sv-lk-standard_lexicon.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-iso.res"),
                            new ResourceFile("nl-lk-standard_lexicon.res"),
                        }),
                    }),
                }),
                new Field("oneChar", new Recognition[] {
                    new Recognition(HandwritingStyleType.Isolated, new ResourceFileList[] {
                        new ResourceFileList("en-us", new ResourceFile[] {
                            new ResourceFile("en[us]-ak-iso.res"),
                            new ResourceFile("en[us]-lk-free.res"),
                        }),
                        new ResourceFileList("en-uk", new ResourceFile[] {
                            new ResourceFile("en[uk]-ak-iso.res"),
                            new ResourceFile("en[uk]-lk-free.res"),
                        }),
                        new ResourceFileList("de", new ResourceFile[] {
                            new ResourceFile("de-ak-iso.res"),
                            new ResourceFile("de-lk-free.res"),
                        }),
                        new ResourceFileList("fr", new ResourceFile[] {
                            new ResourceFile("fr-ak-iso.res"),
                            new ResourceFile("fr-lk-free.res"),
                        }),
                        new ResourceFileList("it", new ResourceFile[] {
                            new ResourceFile("it-ak-iso.res"),
                            new ResourceFile("it-lk-free.res"),
                        }),
                        new ResourceFileList("es", new ResourceFile[] {
                            new ResourceFile("es-ak-iso.res"),
                            new ResourceFile("es-lk-free.res"),
                        }),
                        new ResourceFileList("sv", new ResourceFile[] {
                            new ResourceFile("sv-ak-iso.res"),
                            new ResourceFile("sv-lk-free.res"),
                        }),
                        new ResourceFileList("nl", new ResourceFile[] {
                            new ResourceFile("nl-ak-iso.res"),
                            new ResourceFile("nl-lk-free.res"),
                        }),
                    }),
                }),
            };

            // Save logs and swallows any write error, so the configuration is returned even when
            // the file could not be written.
            Save(config, fileName);
            return config;
        }



        /// <summary>
        /// Load the configuration from an XML file.
        /// </summary>
        /// <param name="fileName">The name of the XML file to deserialize.</param>
        /// <returns>The configuration loaded from the XML file given as parameter.</returns>
        public static VoConfig Load(string fileName)
        {
            // CodeBase is a URI string, so LocalPath converts it into a file-system path before
            // the directory name is taken.
            Uri path = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            // For example, an assembly in C:\App\bin gives C:\App\bin\VisionObjectsConfig.xml for
            // the default file name.
            string absoluteFileName = Path.Combine(Path.GetDirectoryName(path.LocalPath), fileName);
            // A missing file is logged as a warning and handled by the default path after the
            // if/else.
            if (File.Exists(absoluteFileName))
            {
                // Declared outside the try so the finally block can close it both after a
                // successful return and after an exception.
                XmlTextReader reader = null;
                try
                {
                    reader = new XmlTextReader(absoluteFileName);
                    // The root type must match the type that Save serializes, otherwise files
                    // written by Save could not be read back here.
                    XmlSerializer serializer = new XmlSerializer(typeof(VoConfig));
                    return (VoConfig)serializer.Deserialize(reader);
                }
                catch (Exception e)
                {
                    // Deserialization errors are only logged; execution then continues to
                    // CreateDefault, which overwrites the unreadable file with the defaults.
                    Log.ErrorId(absoluteFileName, e);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            else
            {
                // The message uses the absolute name, so the log shows exactly where the file was
                // expected.
                Log.Warning("VO configuration file '{0}' doesn't exist => Create default...", absoluteFileName);
            }
            // Reached when the file is missing or deserialization threw; the relative fileName is
            // passed on because Save resolves it against the assembly directory again.
            return VisionObjectsConfiguration.CreateDefault(fileName);
        }

        /// <summary>
        /// Saves the configuration as an XML file.
        /// </summary>
        /// <param name="config">An object to serialize.</param>
        /// <param name="fileName">The name of the XML file to create.</param> 
        public static void Save(VoConfig config, string fileName)
        {
            // Declared outside the try so the finally block can release the file handle when
            // serialization throws.
            XmlTextWriter xmlWriter = null;
            // The same resolution as in Load, so a file written here is found by a later Load with
            // the same name.
            Uri path = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            string absoluteFileName = Path.Combine(Path.GetDirectoryName(path.LocalPath), fileName);
            try
            {
                // The XmlTextWriter constructor creates or overwrites the target file and writes
                // it as UTF-8.
                xmlWriter = new XmlTextWriter(absoluteFileName, Encoding.UTF8);
                XmlSerializer serializer = new XmlSerializer(typeof(VoConfig));
                serializer.Serialize(xmlWriter, config);
                xmlWriter.Close();
            }
            catch (Exception e)
            {
                // Failures such as a read-only install folder are logged and not rethrown, so
                // callers of Save and CreateDefault are not told the write failed.
                Log.ErrorId(absoluteFileName, e);
            }
            finally
            {
                // Covers the exception path, where the Close inside the try was never reached.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Finds resource paths and returns them.
        /// </summary>
        /// <param name="language">The language for which resource paths are requested.</param>
        /// <param name="contentType">The type of content.</param>
        /// <param name="style">The writing style.</param>
        /// <returns>A list of resources paths.</returns>
        public static string[] GetResourceFilePathNames(LanguageType language, ContentType contentType, HandwritingStyleType style)
        {
            // Uses the cached Instance, which loads or creates the configuration file on the first
            // call.
            return GetResourceFilePathNames(Instance, language, contentType, style);
        }

        /// <summary>
        /// Finds resource paths and returns them.
        /// </summary>
        /// <param name="language">The language for which resource paths are requested.</param>
        /// <param name="contentType">The type of content.</param>
        /// <param name="style">The writing style.</param>
        /// <returns>A list of resources paths.</returns>
        public static string[] GetResourceFilePathNames(VoConfig config, LanguageType language, ContentType contentType, HandwritingStyleType style)
        {
            // The ContentType member name is used as the field key, so a field must exist in the
            // configuration under exactly that name, and the language enum is turned into the code
            // stored in ResourceFileList entries, such as "en-us".
            string[] resourceFileNames = config.GetField(contentType.ToString()).GetRecognition(style).GetResourceFileNames(LanguageConvert.FromLanguageTypeToIso(language));

            // The output array has one absolute path per configured file name, in the same order
            // the configuration lists them.
            string[] absoluteResourceFilePaths = new string[resourceFileNames.Length];

            for (int i = 0; i < absoluteResourceFilePaths.Length; ++i)
            {
                // Spaces are removed from each file name before it is combined with the language
                // folder. For example, English with ".\vores\en-us\" under C:\App\bin gives
                // C:\App\bin\.\vores\en-us\en[us]-ak-cur.res. GetResourcePath is called again for
                // every file, repeating its directory and registry checks each time.
                absoluteResourceFilePaths[i] = Path.Combine(GetResourcePath(config, language), resourceFileNames[i].Replace(" ", string.Empty));

                // An exception is thrown if path contains control characters
                char[] pathChars = absoluteResourceFilePaths[i].ToCharArray();
                // The loop walks a copy of the characters taken before any replacement; Replace
                // swaps every occurrence of that character at once, so a repeated control
                // character is simply replaced again with no effect.
                foreach(char c in pathChars) 
                {
                    if(Char.IsControl(c)) 
                    {
                        // Each control character becomes a space. For example, "a\tb.res" becomes
                        // "a b.res", so a path built from a space-free name can still end up
                        // containing spaces.
                        absoluteResourceFilePaths[i] = absoluteResourceFilePaths[i].Replace(c, ' '); 
                    }
                }
                
            }
            
            // Paths are returned whether or not the files exist; only the language folder is
            // checked, inside GetResourcePath.
            return absoluteResourceFilePaths;
        }

        /// <summary>
        /// Finds regular expression and returns it.
        /// </summary>
        /// <param name="style">Handwriting Style</param>
        /// <param name="fieldType">The type of field.</param> 
        /// <returns>A string, the regular expression.</returns>
        public static string GetRegularExpression(HandwritingStyleType style, string fieldType)
        {
            // Uses the cached Instance, which is loaded on first use.
            return GetRegularExpression(Instance, style, fieldType);
        }

        /// <summary>
        /// Finds regular expression and returns it.
        /// </summary>
        /// <param name="style">Handwriting Style</param>
        /// <param name="fieldType">The type of field.</param> 
        /// <returns>A string, the regular expression.</returns>
        public static string GetRegularExpression(VoConfig config, HandwritingStyleType style, string fieldType)
        {
            // fieldType is passed through as given, so it has to match a configured field name
            // such as "text" or "number".
            return config.GetField(fieldType).GetRecognition(style).RegularExpression;
        }

        /// <summary>
        /// Finds the character set file resource path and returns it.
        /// </summary>
        /// <returns>the character set file resource path.</returns>
        public static string GetCharSetResourcePath()
        {
            // Uses the cached Instance, which is loaded on first use.
            return GetCharSetResourcePath(Instance);
        }

        /// <summary>
        /// Resolves the character set file in three steps: a rooted path is used as it is, a
        /// relative path is placed under the assembly directory, and if the file is still missing
        /// the registry install folder is tried.
        /// </summary>
        public static string GetCharSetResourcePath(VoConfig config)
        {
            // The value comes straight from the configuration, for example
            // ".\vores\charset-ISO-10646-UCS-4.res" in the defaults.
            string resourcePath = config.CharSetFile;
            string absoluteResourcePath = resourcePath;
            // A rooted path skips this step and goes straight to the existence check.
            if (!Path.IsPathRooted(resourcePath))
            {
                Uri path = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                absoluteResourcePath = Path.Combine(Path.GetDirectoryName(path.LocalPath), resourcePath);
            }

            // Only the file name is kept for the fallback; any subfolders from the configured path
            // are dropped.
            if (!File.Exists(absoluteResourcePath))
            {
                string installdir = string.Empty;

                // Read from the current-user hive; when the key is absent, the missing
                // assembly-relative path is returned unchanged.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Calbelia\\Lsd\\VoSdk\\");

                if (key != null)
                {
                    string s = (string)key.GetValue("InstallDir", string.Empty);
                    // Res\ is appended only when InstallDir is non-empty; an empty or absent value
                    // leaves installdir empty.
                    installdir = s.Length > 0 ? Path.Combine(s, "Res\\") : string.Empty;
                    // For example, InstallDir D:\Sdk gives D:\Sdk\Res\charset-ISO-10646-UCS-4.res,
                    // while an empty InstallDir leaves only the bare file name, which is then
                    // relative to the working directory.
                    absoluteResourcePath = Path.Combine(installdir, Path.GetFileName(absoluteResourcePath));
                }
            }
            // The result is not checked again, so the returned path may still point to a file that
            // does not exist.
            return absoluteResourcePath;
        }

        /// <summary>
        /// Tells whether the user lexicon is attached for the field and style.
        /// </summary>
        /// <returns>true if the user lexicon is attached.</returns>
        public static bool AttachUserLexicon(HandwritingStyleType style, string fieldType)
        {
            // Uses the cached Instance, which is loaded on first use.
            return AttachUserLexicon(Instance, style, fieldType);
        }

        /// <summary>
        /// Tells whether the user lexicon is attached for the field and style.
        /// </summary>
        /// <returns>true if the user lexicon is attached.</returns>
        public static bool AttachUserLexicon(VoConfig config, HandwritingStyleType style, string fieldType)
        {
            // Reads the flag from the Recognition entry for the given field and style; the field
            // and style have to be present in the configuration.
            return config.GetField(fieldType).GetRecognition(style).AttachUserLexicon;
        }

        /// <summary>
        /// Tells whether the MyScript Notes lexicon is attached for the field and style.
        /// </summary>
        /// <returns>true if the MyScript Notes lexicon is attached.</returns>
        public static bool AttachMyScriptNotesLexicon(HandwritingStyleType style, string fieldType)
        {
            // Uses the cached Instance, which is loaded on first use.
            return AttachMyScriptNotesLexicon(Instance, style, fieldType);
        }

        /// <summary>
        /// Tells whether the MyScript Notes lexicon is attached for the field and style.
        /// </summary>
        /// <returns>true if the MyScript Notes lexicon is attached.</returns>
        public static bool AttachMyScriptNotesLexicon(VoConfig config, HandwritingStyleType style, string fieldType)
        {
            // Reads the flag from the same field and style lookup used by AttachUserLexicon.
            return config.GetField(fieldType).GetRecognition(style).AttachMyScriptNotesLexicon;
        }

        /// <summary>
        /// Finds resource path for a language and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <example>
        /// <code>
        /// m_resourcePath = VisionObjectsConfiguration.GetResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetResourcePath(LanguageType language)
        {
            // Uses the cached Instance, which is loaded on first use.
            return GetResourcePath(Instance, language);
        }

        /// <summary>
        /// Finds resource path for a language and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <example>
        /// <code>
        /// m_resourcePath = VisionObjectsConfiguration.GetResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetResourcePath(VoConfig config, LanguageType language)
        {
            // The enum is turned into the language code that ResourcePaths entries are keyed by.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            // The first entry whose code matches wins; later duplicates for the same code are
            // never reached.
            foreach (ResourcePath resourcePath in config.ResourcePaths)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    string path = resourcePath.Path;
                    // A rooted path is kept as it is; a relative one such as ".\vores\fr\" is
                    // placed under the assembly directory.
                    if (!Path.IsPathRooted(path))
                    {
                        Uri absolutePath = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                        path = Path.Combine(Path.GetDirectoryName(absolutePath.LocalPath), path);
                    }

                    // Unlike the character set lookup, this checks for a directory and not a file.
                    if (!Directory.Exists(path))
                    {
                        string installdir = string.Empty;

                        // When the key is missing, the assembly-relative folder is returned even
                        // though it does not exist.
                        RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Calbelia\\Lsd\\VoSdk\\");

                        if (key != null)
                        {
                            string s = (string)key.GetValue("InstallDir", string.Empty);
                            // Res\ is appended only when InstallDir is non-empty.
                            installdir = s.Length > 0 ? Path.Combine(s, "Res\\") : string.Empty;
                            // The fallback folder is named by the language code and not by the
                            // configured path. For example, InstallDir D:\Sdk and French give
                            // D:\Sdk\Res\fr, and an empty InstallDir gives the relative path "fr".
                            path = Path.Combine(installdir, linguisticLanguageCode);
                        }
                    }
                    // Unlike the configured paths, the registry fallback has no trailing
                    // separator; Path.Combine in the callers handles both forms.
                    return path;
                }
            }
            // Thrown only when no ResourcePaths entry has the language code; a missing folder
            // alone never raises it.
            throw new NoVoResourcesException(string.Format("Path to VO resources for language {0} is not referenced.", language));
        }

        /// <summary>
        /// Finds free LK resource path for a language and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <exception cref = "NoVoResourcesException">Exception thrown when the resources for the language specified are not found.</exception>
        /// <example>
        /// <code>
        /// m_freeLkResourcePath = VisionObjectsConfiguration.GetFreeLkResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetFreeLkResourcePath(LanguageType language)
        {
            // Uses the cached Instance, which is loaded on first use.
            return GetFreeLkResourcePath(Instance, language);
        }

        /// <summary>
        /// Finds free LK resource path for a language and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <exception cref = "NoVoResourcesException">Exception thrown when the resources for the language specified are not found.</exception>
        /// <example>
        /// <code>
        /// m_freeLkResourcePath = VisionObjectsConfiguration.GetFreeLkResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetFreeLkResourcePath(VoConfig config, LanguageType language)
        {
            // Matching uses the same language code as GetResourcePath, so a language needs entries
            // in both FreeLkResourceFiles and ResourcePaths.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            foreach (ResourcePath resourcePath in config.FreeLkResourceFiles)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    // The file name is placed under the language folder. For example, German gives
                    // <de folder>\de-lk-free.res. GetResourcePath can itself throw if
                    // ResourcePaths has no entry for the language.
                    return Path.Combine(GetResourcePath(config, language), resourcePath.Path);
                }
            }
            // Thrown when the language has no FreeLkResourceFiles entry, even if it has a resource
            // folder.
            throw new NoVoResourcesException(string.Format("VO free LK resource for language {0} is not referenced.", language));
        }

        /// <summary>
        /// Finds MyScript resource for a language, based on the MyScript language profiles, and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <exception cref = "NoVoResourcesException">Exception thrown when the resources for the language specified are not found.</exception>
        /// <example>
        /// <code>
        /// m_myScriptResourcePath = VisionObjectsConfiguration.GetMyScriptResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetMyScriptResourcePath(LanguageType language, HandwritingStyleType style)
        {
            // Only Cursive and Isolated have their own resource tables; any other style, Handprint
            // for example, goes to the exception below.
            if (style == HandwritingStyleType.Cursive)
            {
                return GetMyScriptCursiveResourcePath(Instance, language);
            }
            else if (style == HandwritingStyleType.Isolated)
            {
                return GetMyScriptIsolatedResourcePath(Instance, language);
            }
            else
            {
                // The message names both the style and the language, so a Handprint request can be
                // told apart from a missing language entry.
                throw new NoVoResourcesException(string.Format("MyScript resource for style {0} and language {1} is not referenced.", style, language));
            }
        }

        /// <summary>
        /// Finds MyScript source for a language, in cursive style only, and returns it
        /// </summary>
        public static string GetMyScriptCursiveResourcePath(VoConfig config, LanguageType language)
        {
            // The language enum is converted to the code used as the key in
            // MyScriptCursiveResourceFiles.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            foreach (ResourcePath resourcePath in config.MyScriptCursiveResourceFiles)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    return (Path.Combine(MyScriptConfiguration.GetProfilesFolderPath,
                                        Path.Combine(MyScriptConfiguration.GetProfile(language), resourcePath.Path)));
                }
            }
            // Thrown when the cursive table has no entry for the language code.
            throw new NoVoResourcesException(string.Format("MyScript resource for language {0} is not referenced.", language));


        }

        /// <summary>
        /// Finds MyScript source for a language, in isolated style only, and returns it
        /// </summary>
        public static string GetMyScriptIsolatedResourcePath(VoConfig config, LanguageType language)
        {
            // The language enum is converted to the code used as the key in
            // MyScriptIsolatedResourceFiles.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            foreach (ResourcePath resourcePath in config.MyScriptIsolatedResourceFiles)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    // Builds the same profile-based path as the cursive lookup, but with a file
                    // name taken from the isolated table.
                    return (Path.Combine(MyScriptConfiguration.GetProfilesFolderPath,
                                        Path.Combine(MyScriptConfiguration.GetProfile(language), resourcePath.Path)));
                }
            }
            throw new NoVoResourcesException(string.Format("MyScript resource for language {0} is not referenced.", language));


        }

        /// <summary>
        /// Finds MyScript Notes adaptation resource for a language, based on the VisionObjects language profiles, and returns it.
        /// </summary>
        /// <param name="language">The language for which resource path is requested.</param>
        /// <returns>A resource path.</returns>
        /// <exception cref = "NoVoResourcesException">Exception thrown when the resources for the language specified are not found.</exception>
        /// <example>
        /// <code>
        /// m_myScriptNotesAdaptationResourcePath = VisionObjectsConfiguration.GetMyScriptNotesAdaptationResourcePath(LanguageType.English);
        /// </code>
        /// </example>
        public static string GetMyScriptNotesAdaptationResourcePath(LanguageType language, HandwritingStyleType style)
        {
            // Dispatches on style just like GetMyScriptResourcePath; styles other than Cursive and
            // Isolated have no adaptation table.
            if (style == HandwritingStyleType.Cursive)
            {
                return GetMyScriptNotesAdaptationCursiveResourcePath(Instance, language);
            }
            else if (style == HandwritingStyleType.Isolated)
            {
                return GetMyScriptNotesAdaptationIsolatedResourcePath(Instance, language);
            }
            else
            {
                // The message names both the style and the language, so an unsupported style can
                // be told apart from a missing language entry.
                throw new NoVoResourcesException(string.Format("MyScript Notes adaptation resource for style {0} and language {1} is not referenced.", style, language));
            }
        }

        /// <summary>
        /// Finds MyScript Notes adaptation source for a language, in cursive style only, and returns it
        /// </summary>
        public static string GetMyScriptNotesAdaptationCursiveResourcePath(LanguageType language)
        {
            // Convenience overload that uses the cached Instance.
            return GetMyScriptNotesAdaptationCursiveResourcePath(Instance, language);
        }

        /// <summary>
        /// Finds MyScript Notes adaptation source for a language, in isolated style only, and returns it
        /// </summary>
        public static string GetMyScriptNotesAdaptationIsolatedResourcePath(LanguageType language)
        {
            // Convenience overload that uses the cached Instance.
            return GetMyScriptNotesAdaptationIsolatedResourcePath(Instance, language);
        }


        /// <summary>
        /// Finds MyScript Notes adaptation source for a language, in cursive style only, and returns it
        /// </summary>
        public static string GetMyScriptNotesAdaptationCursiveResourcePath(VoConfig config, LanguageType language)
        {
            // The language enum is converted to the code used as the key in
            // MyScriptNotesAdaptationCursiveResourceFiles.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            foreach (ResourcePath resourcePath in config.MyScriptNotesAdaptationCursiveResourceFiles)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    // The base folder comes from MyScriptNotesConfiguration, not from the assembly
                    // directory or the registry.
                    string myScriptRuntimePath = MyScriptNotesConfiguration.Path;
                    return Path.Combine(myScriptRuntimePath, Path.Combine(Path.Combine(@"profiles\", MyScriptNotesConfiguration.GetProfile(language)), resourcePath.Path));
                }
            }
            throw new NoVoResourcesException(string.Format("MyScript Notes adaptation resource for language {0} is not referenced.", language));
        }

        /// <summary>
        /// Finds MyScript Notes adaptation source for a language, in isolated style only, and returns it
        /// </summary>
        public static string GetMyScriptNotesAdaptationIsolatedResourcePath(VoConfig config, LanguageType language)
        {
            // The language enum is converted to the code used as the key in
            // MyScriptNotesAdaptationIsolatedResourceFiles.
            string linguisticLanguageCode = LanguageConvert.FromLanguageTypeToIso(language);

            foreach (ResourcePath resourcePath in config.MyScriptNotesAdaptationIsolatedResourceFiles)
            {
                if (resourcePath.IsoLanguage == linguisticLanguageCode)
                {
                    string myScriptRuntimePath = MyScriptNotesConfiguration.Path;
                    // Uses the same layout as the cursive case, with a file name such as
                    // nl-hk-adapt.res taken from the isolated table.
                    return Path.Combine(myScriptRuntimePath, Path.Combine(Path.Combine(@"profiles\", MyScriptNotesConfiguration.GetProfile(language)), resourcePath.Path));
                }
            }
            throw new NoVoResourcesException(string.Format("MyScript Notes adaptation resource for language {0} is not referenced.", language));
        }

        /// <summary>
        /// Use MyScript profile
        /// </summary>
        public static bool UseMyScriptProfile
        {
            get
            {
                // Returns true when the profile has no stored value, because the default constant
                // is true.
                return m_hwr.GetValue(Constants.Entry.UseMsProfile, Constants.Default.UseMsProfile);
            }

            set
            {
                // Writes through the profile opened in the static constructor; the value is kept
                // in the profile and not in the XML configuration.
                m_hwr.SetValue(Constants.Entry.UseMsProfile, value);
            }
        }
        
        /// <summary>
        /// Use MyScript Notes profile
        /// </summary>
        public static bool UseMyScriptNotesProfile
        {
            get
            {
                // Falls back to the default constant, true, when the entry is absent.
                return m_hwr.GetValue(Constants.Entry.UseMsnProfile, Constants.Default.UseMsnProfile);
            }

            set
            {
                // Stored under the UseMsnProfile entry of the same profile section.
                m_hwr.SetValue(Constants.Entry.UseMsnProfile, value);
            }
        }

        /// <summary>
        /// Use MyScript Notes Dictionary
        /// </summary>
        public static bool UseMyScriptNotesDictionary
        {
            get
            {
                // Falls back to the default constant, true, when the entry is absent.
                return m_hwr.GetValue(Constants.Entry.UseMsnDictionary, Constants.Default.UseMsnDictionary);
            }

            set
            {
                // Stored under the UseMsnDictionary entry of the same profile section.
                m_hwr.SetValue(Constants.Entry.UseMsnDictionary, value);
            }
        }
    }
}
