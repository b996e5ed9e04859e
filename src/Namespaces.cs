// Namespaces that the DAOs import and that hold no type of this library.
namespace IS.DaldeNia.Core.Data.Consts { }

namespace IS.DaldeNia.Platform.Core.Exceptions { }
