// Stand-in for the Unity engine: what the scripts call and the start and tests read. No physics, rendering or sound.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		public List<float> destroyDelays = new List<float>();

		/// <summary>
		/// This stub only records the delay; Unity destroys the object after t seconds, but here it
		/// stays in GameObject.all and keeps getting messages.
		/// </summary>
		public static void Destroy(Object obj, float t){ obj.destroyDelays.Add(t); }
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		/// <summary>
		/// Any tag works here, and one no object has gives null; Unity throws for a tag not defined
		/// in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag){ return all.Find(g => g.tag == tag); }
		// Calls the method of that name on each component, private ones too, as the engine does.
		public void SendMessage(string methodName, object value = null){
			foreach(Component component in components.ToArray()){
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null){
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[]{value});
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		// No hierarchy here: the object's own components stand for its children's.
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {}

	public class Animator : Component {
		public List<string> triggers = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name){ triggers.Add(name); }
		public void SetBool(string name, bool value){ bools[name] = value; }
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip){ played.Add(clip); }
	}

	public class Rigidbody2D : Component {
		public List<Vector2> forces = new List<Vector2>();

		public void AddForce(Vector2 force){ forces.Add(force); }
	}

	public class Collider2D : Component {}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator *(Vector2 v, float d){ return new Vector2(v.x*d, v.y*d); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z); }
		public static Vector3 operator *(Vector3 v, float d){ return new Vector3(v.x*d, v.y*d, v.z*d); }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Fixed here, while Unity measures each frame's real time, so motion over a given number
		/// of frames is exact.
		/// </summary>
		public static float unscaledDeltaTime = 0.02f;//one frame's real time
		public static float deltaTime { get { return unscaledDeltaTime*timeScale; } }
	}

	public static class Debug {
		public static void LogError(object message){ System.Console.Error.WriteLine(message); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The upper bound is excluded, as with the engine's int Range.
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value){ ints[key] = value; }
		public static int GetInt(string key){ return ints.GetValueOrDefault(key); }
	}

	public static class Application {
		public static string loadedLevelName;

		// Records the level and empties the scene; the start builds the new level's objects.
		public static void LoadLevel(string name){
			loadedLevelName = name;
			GameObject.all.Clear();
		}
	}
}
