using System.Collections.Generic;
using Assets.Scripts.Core.Base;

namespace Assets.Scripts.Core.World.RenderUI
{
    /// <summary>
    /// Render textures (each with its camera) by name.
    /// </summary>
    public class RenderTextureManager : BaseManager
    {
        private Dictionary<string, RenderTextureUnit> units = new Dictionary<string, RenderTextureUnit>();

        public static RenderTextureManager Instance
        {
            get { return SingletonProvider<RenderTextureManager>.Instance; }
        }

        /// <summary>
        /// Makes the render texture called name; a name already there is replaced.
        /// </summary>
        public void Add(string name, int texWidth, int texHeight, float cameraWidth, float cameraHeight)
        {
            Remove(name);
            units[name] = new RenderTextureUnit(name, texWidth, texHeight, cameraWidth, cameraHeight);
        }

        /// <summary>
        /// The render texture called name, or null.
        /// </summary>
        public RenderTextureUnit Get(string name)
        {
            RenderTextureUnit unit;
            units.TryGetValue(name, out unit);
            return unit;
        }

        public void Remove(string name)
        {
            RenderTextureUnit unit;
            if (units.TryGetValue(name, out unit))
            {
                unit.Destroy();
                units.Remove(name);
            }
        }

        /// <summary>
        /// Releases every render texture.
        /// </summary>
        public override void Destroy()
        {
            foreach (RenderTextureUnit unit in units.Values)
            {
                unit.Destroy();
            }
            units.Clear();
        }
    }
}
