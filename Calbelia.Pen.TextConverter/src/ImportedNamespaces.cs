// Namespaces the files of this project import, of which nothing is used: declared so the imports resolve.
namespace Calbelia.Diagnostics.ExceptionHandling { }
namespace Calbelia.Diagnostics.Trace { }
namespace Calbelia.UI.ContextualHelp { }
namespace Calbelia.UI.Renderer.Composite { }
namespace Calbelia.PlugIns.Core.GUI.Controls { }
namespace Calbelia.Pen.HandwritingRecognition.Client { }
namespace Calbelia.Pen.ApplicationsConfiguration.Client { }
