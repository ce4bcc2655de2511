// Namespaces of the protobuf runtime that src names only in using lines and aliases.
namespace Google.Protobuf.Collections { }
namespace Google.Protobuf.Reflection { }
namespace Google.Protobuf.WellKnownTypes { }
namespace Google.Protobuf.IO { }
namespace Google.Protobuf.Map { }
