// Stand-ins for DG.Tweening, PathologicalGames and UnityEngine.UI: the scripts import these
// namespaces and call nothing from them.
namespace DG.Tweening { }
namespace PathologicalGames { }
namespace UnityEngine.UI { }
