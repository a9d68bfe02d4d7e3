// Stand-in for the Unity engine (not Unity): camera, textures, sprites, renderers and sound.
// Nothing is drawn or heard: a sound played is logged.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float aspect = (float)Screen.width / Screen.height;

		// The object tagged MainCamera.
		public static Camera main {
			get {
				var go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) {
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = false) {
			this.width = width;
			this.height = height;
		}

		// Reads the size from a PNG header; other data is refused.
		public bool LoadImage(byte[] data) {
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			if (!AudioListener.pause) Debug.Log("Sound " + clip.name);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class CanvasRenderer : Component {
	}
}
