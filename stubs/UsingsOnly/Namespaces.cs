// Stand-in for SDK namespaces that src names only in `using` lines and never calls: MasterAudio
// (DarkTonic.MasterAudio), DoozyUI, JBConsole's JBChannel, the store SDK's Stores and Mobile Native
// Popups' MNSCoreSDK. Nothing in them is used, so they are declared empty.
namespace DarkTonic.MasterAudio { }
namespace DoozyUI { }
namespace JBChannel { }
namespace Stores { }
namespace MNSCoreSDK { }
