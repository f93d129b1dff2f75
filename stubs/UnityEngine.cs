// Stand-in for the Unity engine (the host; it is not rebuilt): only what the game's scripts call,
// and the host's own part, Host, kept small: the scene of GameObjects and one call that plays a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}
	
	public struct Vector3
	{
		public float x, y, z;
		
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString(){ return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}
	
	/// <summary>
	/// Rotation is not kept by this stand-in.
	/// </summary>
	public struct Quaternion
	{
		public static readonly Quaternion identity;
	}
	
	public struct Color
	{
		public float r, g, b, a;
		
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
	}
	
	public static class Time
	{
		public static float deltaTime;
	}
	
	public class Object
	{
		public string name;
		internal bool m_Destroyed;
		
		/// <summary>
		/// Destroys a GameObject, with its children, at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// This stub casts to GameObject, so destroying a component throws, unlike Unity, which
			// takes components too.
			Host.s_Doomed.Add((GameObject)obj);
		}
		
		/// <summary>
		/// An active copy of a GameObject (name, tag) at the position; the prefabs here are blank, so no component is copied.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name){ tag = ((GameObject)original).tag };
			copy.transform.localPosition = position;
			return copy;
		}
		
		// Unity のように、破棄されたオブジェクトは null と等しい
		public static bool operator ==(Object a, Object b){ return ReferenceEquals(Live(a), Live(b)); }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		static Object Live(Object o){ return o is null || o.m_Destroyed ? null : o; }
		public override bool Equals(object o){ return base.Equals(o); }
		public override int GetHashCode(){ return base.GetHashCode(); }
	}
	
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> m_Components = new List<Component>();
		bool m_Active = true;
		
		/// <summary>
		/// A new object in the scene; with typeof(RectTransform) among the components it is a UI object.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach(Type type in components.Where(type => type != typeof(RectTransform))){
				Attach((Component)Activator.CreateInstance(type));
			}
			Host.objects.Add(this);
		}
		
		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			m_Components.Add(component);
			return component;
		}
		
		/// <summary>
		/// Adds a component; its Awake comes with the next frame that finds its object active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake inside AddComponent when the object is active; this stub waits for
			// the next frame.
			return Attach(new T());
		}
		
		public T GetComponent<T>()
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}
		
		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}
		
		public void SetActive(bool value)
		{
			m_Active = value;
		}
		
		/// <summary>
		/// Calls the method on each MonoBehaviour of this object; a message that nothing receives is an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach(MonoBehaviour behaviour in m_Components.OfType<MonoBehaviour>().ToArray()){
				received |= behaviour.Call(methodName);
			}
			if(!received){
				// Unity logs an error and goes on; this stub throws, and Main prints the message.
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
			}
		}
		
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(obj => obj.tag == tag && obj.activeInHierarchy).ToArray();
		}
		
		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}
	
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;
	}
	
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		readonly HashSet<string> m_Done = new HashSet<string>();		// 済んだ Awake / Start
		
		/// <summary>
		/// Calls the method by name, private ones too; false when this class has none.
		/// </summary>
		internal bool Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return method != null;
		}
		
		/// <summary>
		/// One step of a frame: Awake and Start once each, Update while enabled.
		/// </summary>
		internal void Step(string step)
		{
			if(step == "Update" ? enabled : m_Done.Add(step)){
				Call(step);
			}
		}
	}
	
	public class AudioClip : Object
	{
	}
	
	/// <summary>
	/// The speaker: a sound is one line on standard output.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}
	
	/// <summary>
	/// The host's part: the loaded scene and its frames.
	/// </summary>
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> s_Doomed = new List<GameObject>();
		
		/// <summary>
		/// Plays one frame: Awake, then Start, then Update on the active objects, then the Destroys of the frame.
		/// </summary>
		public static void PlayFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach(string step in new[]{ "Awake", "Start", "Update" }){
				foreach(GameObject obj in objects.Where(obj => obj.activeInHierarchy).ToArray()){
					foreach(MonoBehaviour behaviour in obj.m_Components.OfType<MonoBehaviour>().ToArray()){
						behaviour.Step(step);
					}
				}
			}
			foreach(GameObject obj in objects.Where(Doomed).ToArray()){
				obj.m_Destroyed = true;
				objects.Remove(obj);
			}
			s_Doomed.Clear();
		}
		
		static bool Doomed(GameObject obj)
		{
			return s_Doomed.Contains(obj) || (!(obj.transform.parent is null) && Doomed(obj.transform.parent.gameObject));
		}
		
		/// <summary>
		/// Unloads the scene, as loading another does.
		/// </summary>
		public static void Clear()
		{
			objects.ForEach(obj => obj.m_Destroyed = true);
			objects.Clear();
			s_Doomed.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
