// A namespace a file of this project imports, of which nothing is used: declared so the import resolves.
namespace Calbelia.CR240.Common { }
