// Namespaces the platform, Fugu, camera and duck state files import; nothing they use lives in them.
namespace Api.Billing { }

namespace Api.Facebook { }

namespace Api.Analytics { }

namespace Extensions { }

namespace Vexe.Runtime.Extensions { }

namespace Holoville.HOTween.Core { }
