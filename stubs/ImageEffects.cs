// Stand-in for Unity's standard-assets image effects (UnityStandardAssets.ImageEffects): only the
// colour-correction component, used through its enabled flag (Behaviour.enabled); nothing is drawn.
namespace UnityStandardAssets.ImageEffects { public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { } }
