// Namespaces the platform and Fugu files import; nothing they use lives in them.
namespace Api.Billing { }

namespace Api.Facebook { }

namespace Api.Analytics { }

namespace Extensions { }
