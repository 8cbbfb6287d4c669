// Stand-in for Vuforia's AR camera engine (Vuforia): no camera feed or tracking here; the
// behaviour only holds whether it is enabled.
using UnityEngine;

namespace Vuforia
{
    public class VuforiaBehaviour : MonoBehaviour
    {
        /// <summary>The one in the scene, or null.</summary>
        public static VuforiaBehaviour Instance => Engine.Find<VuforiaBehaviour>(v => true);
    }
}
