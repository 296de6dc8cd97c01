// Stand-ins for UniRx, Invert.Json and uFrame.Attributes, Unity-side libraries that no registry
// serves: the view models import them and call nothing, so each is an empty namespace.
namespace UniRx
{
}

namespace Invert.Json
{
}

namespace uFrame.Attributes
{
}
