// Part of the stand-in for the Unity engine: Renderer (materials kept, nothing is drawn).
namespace UnityEngine
{
    /// <summary>Draws its object with its materials (nothing is drawn here; the materials are kept).</summary>
    public class Renderer : Component
    {
        private Material instance;

        public bool enabled { get; set; } = true;

        /// <summary>The shared material (the asset's).</summary>
        public Material sharedMaterial { get; set; }

        /// <summary>This renderer's own copy of the shared material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material(Shader.Find("Standard"));
                    sharedMaterial = instance;
                }
                return instance;
            }
            set
            {
                instance = value;
                sharedMaterial = value;
            }
        }
    }
}
