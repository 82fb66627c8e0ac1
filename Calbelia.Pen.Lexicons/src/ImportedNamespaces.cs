// A namespace a file of this part imports, of which nothing is used: declared so the import resolves.
namespace Calbelia.CR240.Common { }
