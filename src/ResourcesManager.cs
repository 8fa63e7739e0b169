using UnityEngine;

public class ResourcesManager : Singleton<ResourcesManager> {
    /// <summary>
    /// Instantiates the prefab at path, or returns null when there is none.
    /// </summary>
    public GameObject GetGameObject(string path) {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null) {
            return null;
        }
        return Object.Instantiate(prefab);
    }

    public Sprite GetSprite(string path) {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// Text of the TextAsset Json/name, or string.Empty when it is missing.
    /// </summary>
    public string GetJson(string name) {
        TextAsset text = Resources.Load<TextAsset>("Json/" + name);
        if (text == null) {
            return string.Empty;
        }
        return text.text;
    }

    public AudioClip GetAudio(string name) {
        return Resources.Load<AudioClip>("Audio/" + name);
    }
}
