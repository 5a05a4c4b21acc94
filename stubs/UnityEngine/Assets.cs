// Part of a plain stand-in for the Unity engine (not Unity's code), written only from what the
// game's scripts call: textures, materials, shaders, fonts, sprites, Resources and Graphics.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class RenderTexture : Texture { }

	public class Font : Object { }

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite();
		}
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }

		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	// Keeps what is set on it and gives it back; nothing is drawn.
	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		T Value<T>(string name) { return values.TryGetValue(name, out object v) ? (T)v : default(T); }

		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return Value<float>(name); }
		public void SetTexture(string name, Texture value) { values[name] = value; }
		public Texture GetTexture(string name) { return Value<Texture>(name); }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
		public Vector4 GetVector(string name) { return Value<Vector4>(name); }
		public void SetTextureOffset(string name, Vector2 offset) { values[name + "_Offset"] = offset; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Resources/name.png gives a blank texture, .ttf a font, .prefab a blank object template
		// kept out of the scene; a missing name gives null.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object found))
				return found;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object o = null;
			if (File.Exists(file + ".png"))
				o = new Texture2D(1, 1);
			else if (File.Exists(file + ".ttf"))
				o = new Font();
			else if (File.Exists(file + ".prefab"))
				o = new GameObject(path, false);
			if (o != null)
			{
				o.name = Path.GetFileName(path);
				loaded[path] = o;
			}
			return o;
		}
	}

	public static class Graphics
	{
		public static Texture LastSource, LastDestination;
		public static Material LastMaterial;

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			LastSource = source;
			LastDestination = dest;
			LastMaterial = mat;
		}
	}
}
