// Stand-in for the analytics service's SDK (GA): design events are logged; no analytics server is reached.
using UnityEngine;

public static class GA {
  public static class API {
    public static class Design {
      public static void NewEvent(string eventName, float value) {
        Debug.Log("[GA] Design event " + eventName + ": " + value);
      }
    }
  }
}
