// Stand-in for FxPro and the FXAA image effect: plain renderer stand-ins; camera components that can be enabled and keep their settings, nothing is drawn.
using UnityEngine;

namespace FxProNS
{
    public enum EffectsQuality { Fastest }
}

public class FxPro : MonoBehaviour
{
    public FxProNS.EffectsQuality Quality;
}

public class FXAA : MonoBehaviour { }
