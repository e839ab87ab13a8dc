// A stand-in for the Unity engine: the scripts name these namespaces in using directives and use
// nothing inside them, so each holds one empty internal marker.
namespace UnityEngine.UI { internal static class Marker { } }
namespace UnityEngine.SocialPlatforms { internal static class Marker { } }
namespace UnityEngine.SceneManagement { internal static class Marker { } }

