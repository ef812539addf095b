using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// Shared managers kept in static dictionaries keyed by full type name, so they outlive this
/// component and scene loads until purged.
/// </summary>
public class Services : MonoBehaviour
{
	//references
	private static Dictionary<string, MonoBehaviour> references = new Dictionary<string, MonoBehaviour>();

	//get request callbacks
	private static Dictionary<string, Action<MonoBehaviour>> requests = new Dictionary<string, Action<MonoBehaviour>>();

	//this tracks the get request sources so that if there are any unhandled requests, we can print where they came from :)
	private static Dictionary<string, List<string>> requestSources = new Dictionary<string, List<string>>();

	//set this before loading a scene to override the layout.
	public static string overrideLayoutName = string.Empty;
	
	/// <summary>
	/// Each service is registered through Set at once, so pending Get callbacks for these types
	/// fire here.
	/// </summary>
	void Awake()
	{
		//these services are always needed
		AddService<AudioManager>();
		AddService<ControlManager>();
		AddService<Rand>();
		
		switch (Application.loadedLevelName)
		{
		case "SandboxOne":
			break;
			
		case "SandboxTwo":
			break;
			
		case "SandboxThree":
			break;
		}
	}

	/// <summary>
	/// A request still pending here was not matched by any Set during Awake.
	/// </summary>
	void Start()
	{
		//check if there are unhandled 'Get' requests, if so, print error log
		if(requests.Count > 0)
		{
			LogUnhandledGetRequests("Start()");
		}
	}
	
	//callback will be called with the requested reference script when available
	public static void Get<T>(Action<MonoBehaviour> callback) where T : MonoBehaviour
	{
		// A registered type answers at once; otherwise the callback waits for Set<T>.
		if(references.ContainsKey(typeof(T).ToString()))
		{
			callback(references[typeof(T).ToString()]);
		}              
		else
		{
			//log where this request came from so if anything isn't handled we know where it's from
			StackFrame s = new StackFrame(1);
			// Frame 1 is the caller of Get; only its declaring type is kept as the source.
			MethodBase m = s.GetMethod();
			Type t =  m.DeclaringType;
			string source = t.ToString();
			
			//store the request
			//if we have already received a request for this ref, add the callback to it
			if(requests.ContainsKey(typeof(T).ToString()))
			{
				// Callbacks chain into one delegate and all run on Set.
				requests[typeof(T).ToString()] += callback;	
				requestSources[typeof(T).ToString()].Add(source);
			}
			else
			{
				requests.Add(typeof(T).ToString(), callback);
				requestSources.Add(typeof(T).ToString(), new List<string>());
				requestSources[typeof(T).ToString()].Add(source);
			}
		}
	}
	
	//you must call this so when a get request is made, it returns
	public static void Set<T>(T script, bool parent = false) where T : MonoBehaviour
	{
		// A second Set replaces the reference; earlier callers keep the old one.
		if(references.ContainsKey(typeof(T).ToString()))
			references[typeof(T).ToString()] = script;
		else
			references.Add(typeof(T).ToString(), script);
		
		if(requests.ContainsKey(typeof(T).ToString()))
		{
			// Pending callbacks run once and are dropped, so later Gets take the direct path.
			requests[typeof(T).ToString()](references[typeof(T).ToString()]);
			requests.Remove(typeof(T).ToString());
			requestSources.Remove(typeof(T).ToString());
		}
		
		// Needs a scene object named "Services".
		if(parent)
			script.transform.parent = GameObject.Find("Services").transform;
	}
	
	private void AddService<T>() where T : MonoBehaviour
	{
		// A prefab at Resources/<level>/<type> wins, e.g. "SandboxOne/AudioManager".
		UnityEngine.Object prefab = Resources.Load(Application.loadedLevelName + "/" + typeof(T).ToString());

		if(prefab != null)
		{
			var go = (GameObject)Instantiate(prefab);
			go.transform.parent = gameObject.transform;
			T script = go.GetComponent<T>();

			// A prefab without the component is destroyed and the type stays unregistered.
			if(script == null)
			{
				UnityEngine.Debug.LogError("[Services] Script '" + typeof(T).ToString() + "' not found on prefab!");
				Destroy(go);
			}
			else
				Set<T>(script);
		}
		else
		{
			// Without a prefab, a bare object named after the type gets the component with default
			// values.
			GameObject go = new GameObject(typeof(T).ToString());
			go.transform.parent = gameObject.transform;
			T script = go.AddComponent<T>();
			Set<T>(script);
		}
	}
	
	private static void LogUnhandledGetRequests(string source)
	{
		UnityEngine.Debug.LogError("[Services] " + source + " called, but there are " + requests.Count 
		                    + " unhandled 'Get' requests!");
			
		foreach(KeyValuePair<string, List<string>> item in requestSources)
		{
			foreach(string i in item.Value)
				UnityEngine.Debug.LogError("[Services] has unhandled 'Get' request for service: "+ item.Key + " from source: " + i);
		}
		    
	}

	/// <summary>
	/// Clears registrations and pending requests together.
	/// </summary>
	static void PurgeAllServices()
	{
		references.Clear();
		requests.Clear();
		requestSources.Clear();
	}

}
