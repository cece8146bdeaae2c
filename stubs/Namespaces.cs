// Stand-ins for namespaces that the game's scripts name in a using line and take nothing from: the tween
// library (DG.Tweening) and two of the game engine's (UnityEngine.SocialPlatforms, UnityEngine.Rendering).
namespace DG.Tweening { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Rendering { }
