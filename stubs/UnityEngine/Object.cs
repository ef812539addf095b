// Stand-in for the Unity engine's objects (Object, Component, Behaviour, MonoBehaviour, GameObject): not the engine, just what the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    private string _name = "";
    internal bool destroyed;

    public virtual string name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// A destroyed object equals null and is false, as in the engine.
    /// </summary>
    public static implicit operator bool(Object o) {
      return !(o is null) && !o.destroyed;
    }

    public static bool operator ==(Object a, Object b) {
      if (b is null) {
        return !a;
      }
      if (a is null) {
        return !b;
      }
      return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) {
      return !(a == b);
    }

    public override bool Equals(object o) {
      return base.Equals(o);
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }

    /// <summary>
    /// A live component on an active object, or null.
    /// </summary>
    public static T FindObjectOfType<T>() where T : Object {
      foreach (GameObject go in Engine.scene.Where(go => go.activeInHierarchy)) {
        T found = go.GetComponent<T>();
        if (found != null) {
          return found;
        }
      }
      return null;
    }

    /// <summary>
    /// An active copy of a GameObject and its children; each component keeps its public field
    /// values, and the copy's components wake.
    /// </summary>
    public static Object Instantiate(Object original) {
      GameObject copy = Copy((GameObject)original, null);
      // Unity keeps a clone inactive when its original is inactive and adds "(Clone)" to its name,
      // whereas this stub always activates the copy and keeps the original name.
      copy.SetActive(true);
      return copy;
    }

    private static GameObject Copy(GameObject original, Transform parent) {
      GameObject copy = new GameObject(original.name);
      copy.transform.parent = parent;
      copy.transform.localPosition = original.transform.localPosition;
      copy.transform.localEulerAngles = original.transform.localEulerAngles;
      foreach (Component c in original.components.Where(c => !(c is Transform))) {
        Component clone = (Component)Activator.CreateInstance(c.GetType());
        // Only public instance fields are copied here, whereas Unity also copies private fields
        // marked SerializeField.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
          f.SetValue(clone, f.GetValue(c));
        }
        copy.Attach(clone);
      }
      foreach (Transform child in original.transform.children) {
        Copy(child.gameObject, copy.transform).activeSelf = child.gameObject.activeSelf;
      }
      return copy;
    }

    /// <summary>
    /// Calls OnDestroy on each woken component, then the object equals null.
    /// </summary>
    public static void Destroy(Object obj) {
      if (!obj) {
        return;
      }
      // This stub removes the object at once, whereas Unity's Destroy waits until the end of the
      // current frame.
      if (obj is GameObject go) {
        foreach (Transform child in go.transform.children.ToArray()) {
          Destroy(child.gameObject);
        }
        go.transform.parent = null;
        foreach (Component c in go.components.ToArray()) {
          Destroy(c);
        }
        Engine.scene.Remove(go);
      } else if (obj is Component component) {
        if (component.awoken) {
          Engine.Call(component, "OnDestroy");
        }
        component.gameObject.components.Remove(component);
      }
      obj.destroyed = true;
    }
  }

  public class Component : Object {
    internal bool awoken, started;

    public GameObject gameObject { get; internal set; }

    public Transform transform {
      get { return gameObject.transform; }
    }

    public override string name {
      get { return gameObject.name; }
      set { gameObject.name = value; }
    }

    public Collider collider {
      get { return GetComponent<Collider>(); }
    }

    public T GetComponent<T>() {
      return gameObject.GetComponent<T>();
    }
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour {
    public void Invoke(string methodName, float time) {
      Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public void CancelInvoke(string methodName) {
      Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }
  }

  public sealed class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();

    /// <summary>
    /// Joins the scene, active, with a Transform.
    /// </summary>
    public GameObject(string name) {
      this.name = name;
      transform = new Transform();
      Attach(transform);
      Engine.scene.Add(this);
    }

    public Transform transform { get; private set; }

    public bool activeSelf { get; internal set; } = true;

    public bool activeInHierarchy {
      get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public static GameObject Find(string name) {
      return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    /// <summary>
    /// The component wakes at once on an active object, else when the object is set active.
    /// </summary>
    public T AddComponent<T>() where T : Component {
      T component = Activator.CreateInstance<T>();
      Attach(component);
      if (activeInHierarchy) {
        // Only Awake runs in this stub, whereas Unity also calls OnEnable on an enabled behaviour
        // at this point.
        Wake(component);
      }
      return component;
    }

    public T GetComponent<T>() {
      return GetComponents<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>() {
      return components.OfType<T>().ToArray();
    }

    public void SetActive(bool value) {
      activeSelf = value;
      if (activeInHierarchy) {
        WakeAll();
      }
    }

    internal void Attach(Component component) {
      component.gameObject = this;
      components.Add(component);
    }

    private void WakeAll() {
      foreach (Component c in components.ToArray()) {
        Wake(c);
      }
      foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf).ToArray()) {
        child.gameObject.WakeAll();
      }
    }

    private static void Wake(Component component) {
      if (component && !component.awoken) {
        component.awoken = true;
        Engine.Call(component, "Awake");
      }
    }
  }
}
