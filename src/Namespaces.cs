// The namespaces that files import but take no name from.
namespace Common
{
}

namespace Assets.Scripts
{
}

namespace Assets.Scripts.Content
{
}
