// Namespaces the files of this project import, of which nothing is used: declared so the imports resolve.
namespace Calbelia.Pen.Ink.Sdk.Container { }
namespace Calbelia.Pen.Ink.Sdk.StrokeRecognition { }
namespace Calbelia.Pen.Ink.Sdk.Native.Controller { }
namespace Calbelia.Pen.Ink.Sdk.Orientation { }
namespace Calbelia.Pen.Ink.Sdk.Utilities { }
namespace Calbelia.Pen.Ink.IntelligentPenService { }
namespace Loli.Core { }
