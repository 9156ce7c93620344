// Namespaces the platform and Fugu files import; nothing they use lives in them.
namespace Api.Billing
{
    internal static class BillingNamespace
    {
    }
}

namespace Api.Facebook
{
    internal static class FacebookNamespace
    {
    }
}

namespace Api.Analytics
{
    internal static class AnalyticsNamespace
    {
    }
}

namespace Extensions
{
    internal static class ExtensionsNamespace
    {
    }
}
