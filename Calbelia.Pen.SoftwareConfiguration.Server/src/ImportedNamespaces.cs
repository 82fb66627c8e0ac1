// Namespaces the files of this project import, of which nothing is used: declared so the imports resolve.
namespace Calbelia.UI.Controls { }
namespace Calbelia.Runtime.Remoting.Events { }
namespace Calbelia.Runtime.Remoting.MiscClasses { }
namespace Calbelia.Runtime.Remoting.Persistence { }
namespace Calbelia.Pen.Ink.Tools { }
namespace Calbelia.Pen.Ink.Database { }
namespace Calbelia.Pen.Ink.Dictionary.Platform { }
namespace Calbelia.Pen.Ink.HandwrittenData.Descriptors { }
namespace Calbelia.Pen.Ink.IoTags.Download.Inks { }
namespace Calbelia.Pen.Device.Engine.Client { }
namespace Calbelia.PlugIns.Ui { }
namespace Calbelia.PlugIns.ExportTargets { }
namespace PathSelection { }
