using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One popup at a time: opening a node closes the current one and remembers it, so that a node
/// closed with isOpenLast can open it again.
/// </summary>
public static class NodeManager
{
    public static string currentNodeName;
    private static Node lastNode;
    private static Dictionary<string, Node> nodeList = new Dictionary<string, Node>();

    public static T OpenNode<T>() where T : Node
    {
        return (T)OpenNode(typeof(T).Name);
    }

    private static Node OpenNode(string nodeName)
    {
        Node node = null;
        nodeList.TryGetValue(nodeName, out node);
        // A node destroyed with its scene is loaded again.
        if (node == null)
        {
            GameObject go = ResourcesManager.Instance.GetGameObject("Nodes/" + nodeName);
            UIUtils.AttachAndReset(go, FrameManager.Instance.canvas.transform);
            go.name = nodeName;
            node = go.GetComponent<Node>();
            node.Init();
            nodeList[nodeName] = node;
        }
        if (currentNodeName != nodeName)
        {
            Node last = null;
            nodeList.TryGetValue(currentNodeName ?? string.Empty, out last);
            CloseTargetNode(currentNodeName);
            lastNode = last;
        }
        node.transform.SetAsLastSibling();
        node.Open();
        currentNodeName = nodeName;
        return node;
    }

    /// <summary>
    /// Closes the node without opening the previous one.
    /// </summary>
    public static void CloseTargetNode(string nodeName)
    {
        Node node = null;
        if (!string.IsNullOrEmpty(nodeName) && nodeList.TryGetValue(nodeName, out node) && node)
        {
            node.Close(false);
        }
    }

    /// <summary>
    /// Called by Node.Close.
    /// </summary>
    public static void OnCloseNode(string nodeName, bool isOpenLast)
    {
        if (currentNodeName != nodeName)
        {
            return;
        }
        currentNodeName = null;
        Node last = lastNode;
        lastNode = null;
        // A node destroyed since is not opened again.
        if (isOpenLast && last)
        {
            OpenNode(last.name);
        }
    }
}
