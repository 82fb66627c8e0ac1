// Namespaces the files of this project import, of which nothing is used: declared so the imports resolve.
namespace Calbelia.Pen.Ink.HandwrittenData.Extensions { }
namespace Calbelia.Extensibility { }
namespace Calbelia.Exceptions { }
namespace Calbelia.Localization { }
namespace Calbelia.Tools { }
namespace Calbelia.Drawing.Geometry { }
namespace Calbelia.Win32.Graphics.Services { }
namespace Calbelia.Diagnostics.Trace { }
namespace Calbelia.Diagnostics.Assert { }
namespace Calbelia.Diagnostics.DesignByContract.Valid { }
namespace Calbelia.Diagnostics.DesignByContract.Ensure { }
