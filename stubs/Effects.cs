// Stand-ins for the third-party camera effects that the game drives: renderers, so only the fields
// and nested enums that the scripts set. Also one empty type for each engine namespace that the
// scripts import and use nothing from, so that their using directives compile.
using UnityEngine;

public class SSAOPro : MonoBehaviour {
    public enum SampleCount { Medium, High, Ultra }
    public enum BlurMode { None, HighQualityBilateral }
    public SampleCount Samples;
    public BlurMode Blur;
}

public class Bokeh : MonoBehaviour {
    public enum SampleCount { Extrasoft, Soft, Fat }
    public SampleCount _sampleCount;
}

public class SuperSampling_SSAA : MonoBehaviour {}
public class VelocityBuffer : MonoBehaviour {}
public class FrustumJitter : MonoBehaviour {}
public class TemporalReprojection : MonoBehaviour {}

namespace unitySSR {
    public class unitySSR : MonoBehaviour {
        public enum TextureSize { PTwo512, PTwo1024, PTwo2048 }
        public enum SampleQuality { Full, FullOpt }
        public TextureSize textureSize;
        public SampleQuality sampleQuality;
    }
}

namespace Kino {
    public class Motion : MonoBehaviour {
        public enum SampleCount { Medium, High }
        public SampleCount sampleCount;
    }
    public class DigitalGlitch : MonoBehaviour { public float _intensity; }
}

namespace UnityStandardAssets.ImageEffects {
    public class Tonemapping : MonoBehaviour {}
}

namespace UnityEngine.Events { class Unused {} }
namespace UnityEngine.EventSystems { class Unused {} }
namespace UnityEngine.AI { class Unused {} }
namespace UnityEngine.PostProcessing { class Unused {} }
namespace UnityScript.Lang { class Unused {} }
