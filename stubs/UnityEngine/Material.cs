// Stand-in for UnityEngine.Material: named float properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        /// <summary>
        /// HasFloat is true here only for names given to SetFloat, while Unity checks the shader's
        /// properties.
        /// </summary>
        public bool HasFloat(string name) => floats.ContainsKey(name);
    }
}
