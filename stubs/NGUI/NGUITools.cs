// Stand-in for the NGUI plug-in: NGUITools, EventDelegate, BetterList and NGUIJson (handing on to System.Text.Json).
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class NGUITools
{
    // As NGUI does: activating an object whose children are all inactive activates them too.
    public static void SetActive(GameObject go, bool active)
    {
        if (go == null)
        {
            return;
        }
        if (!active)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeSelf)
            {
                return;
            }
        }
        foreach (Transform child in go.transform)
        {
            SetActive(child.gameObject, true);
        }
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        // A null parent throws here, whereas NGUI's AddChild leaves the clone without a parent.
        GameObject go = Engine.Clone(prefab, parent.transform);
        go.layer = parent.layer;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    internal static void Execute(List<EventDelegate> list)
    {
        // A null list throws here, whereas NGUI's Execute does nothing.
        foreach (EventDelegate del in list.ToArray())
        {
            del.callback();
        }
    }
}

public class BetterList<T>
{
    private readonly List<T> items = new List<T>();

    public int size
    {
        get { return items.Count; }
    }

    public T this[int i]
    {
        get { return items[i]; }
        set { items[i] = value; }
    }

    public void Add(T item)
    {
        items.Add(item);
    }

    public bool Remove(T item)
    {
        return items.Remove(item);
    }

    public void Clear()
    {
        items.Clear();
    }

    public T[] ToArray()
    {
        return items.ToArray();
    }
}

public class NGUIJson
{
    // Objects become Hashtables, arrays ArrayLists, numbers doubles.
    public static object jsonDecode(string text)
    {
        // Malformed text throws JsonException here, whereas NGUI's jsonDecode returns null.
        using (JsonDocument document = JsonDocument.Parse(text))
        {
            return Convert(document.RootElement);
        }
    }

    private static object Convert(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    table[property.Name] = Convert(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(Convert(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
