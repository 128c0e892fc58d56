// Stand-in for UnityEngine.Material and Shader (Unity engine): named shader properties as plain state.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A shader by name. Without a graphics device every shader is found and supported.</summary>
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }

        public bool isSupported
        {
            get { return true; }
        }
    }

    /// <summary>A shader with property values; a property exists once it has been set.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        private Material()
        {
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string propertyName)
        {
            return mProperties.ContainsKey(propertyName);
        }

        public Color GetColor(string propertyName)
        {
            object value;
            return mProperties.TryGetValue(propertyName, out value) && value is Color ? (Color)value : default(Color);
        }

        public void SetColor(string propertyName, Color color)
        {
            mProperties[propertyName] = color;
        }

        public float GetFloat(string propertyName)
        {
            object value;
            return mProperties.TryGetValue(propertyName, out value) && value is float ? (float)value : 0f;
        }

        public void SetFloat(string propertyName, float value)
        {
            mProperties[propertyName] = value;
        }
    }
}
