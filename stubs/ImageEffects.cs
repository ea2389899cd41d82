// Stand-in for Unity's standard-assets image effects (UnityStandardAssets.ImageEffects): only the
// component and its enabled flag; nothing is drawn.
namespace UnityStandardAssets.ImageEffects { public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { } }

