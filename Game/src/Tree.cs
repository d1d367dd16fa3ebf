/*
 * Generic tree whose nodes link to their parent, used to build a random spanning tree over a floor
 * grid's cells. TreeFloor keeps a flat list of every node added through it. CreateBFSTree runs a
 * breadth-first search from cell (0, 0) and shuffles each cell's neighbours, so different runs can
 * give differently shaped trees. Randomize draws from one shared System.Random.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Node<D>
{
    /// <summary>
    /// Null for the root; it is set only through SetParent.
    /// </summary>
    private Node<D> father;
    private List<Node<D>> children;
    private D data;

    public Node(D data)
    {
        this.data = data;
        children = new List<Node<D>>();
    }

    public void AddChild(Node<D> child)
    {
        children.Add(child);
    }

    /// <summary>
    /// Returns the live list, so a caller that changes it changes the node.
    /// </summary>
    public List<Node<D>> GetChildren()
    {
        return children;
    }

    public void SetParent(Node<D> father)
    {
        this.father = father;
    }

    public Node<D> GetParent()
    {
        return father;
    }

    /// <summary>
    /// Returns, in a new list, the children plus the parent, which is every node joined to this one
    /// by a tree edge.
    /// </summary>
    public List<Node<D>> GetConected()
    {
        List<Node<D>> result = new List<Node<D>>(children);
        if(father != null)
        {
            result.Add(father);
        }
        return result;
    }

    public D GetData()
    {
        return data;
    }
}




public class TreeFloor<D>
{
    private List<Node<D>> nodes;
    private Node<D> root;
    public TreeFloor(Node<D> root)
    {
        nodes = new List<Node<D>>();
        this.root = root;
        AddNode(root);
    }

    public Node<D> GetRoot()
    {
        return root;
    }

    private void AddNode(Node<D> n)
    {
        nodes.Add(n);
    }

    /// <summary>
    /// Keeps both directions of the edge and the flat node list in step. Linking nodes directly
    /// through Node bypasses the list.
    /// </summary>
    public void AddChild(Node<D> father, Node<D> child)
    {
        AddNode(child);
        child.SetParent(father);
        father.AddChild(child);
    }

    public List<Node<D>> GetNodes()
    {
        return nodes;
    }

    public static TreeFloor<(int,int)> CreateBFSTree(FloorGrid<String> grid)
    {
        // Every grid element gets a visited entry. A neighbour coordinate missing from this
        // dictionary would throw at the lookup below.
        List<(String, (int, int))> listgrid = grid.GetAllElements();
        Dictionary<(int, int), bool> isVisited = new Dictionary<(int, int), bool>();

        foreach ((String st, (int, int) coord) in listgrid)
        {
            isVisited.Add(coord, false);
        }

        Queue<Node<(int, int)>> nodesQueue = new Queue<Node<(int, int)>>();
        (int, int) target = (0, 0);

        // The root is always cell (0, 0).
        Node < (int, int) > init = new Node < (int, int) >(target);
        TreeFloor<(int, int)> tree = new TreeFloor<(int, int)>(init);
        nodesQueue.Enqueue(init);

        // Marked before the loop so no neighbour can link back to the root.
        isVisited[init.GetData()] = true;
        while (nodesQueue.Count > 0)
        {
            Node<(int, int)> nodeToVisit = nodesQueue.Dequeue();
            (int, int) actualTarget = nodeToVisit.GetData();
            List<(int, int)> neighbours = grid.GetPositionNotNullNeigbours(actualTarget);
            // Shuffling the neighbour order changes which cell claims a shared neighbour first,
            // and so changes the shape of the tree.
            neighbours = Randomize(neighbours);
            foreach ((int, int) coord in neighbours)
            {
                // Cells are marked when enqueued rather than when dequeued, so each cell gets
                // exactly one parent: the first cell that reached it.
                if (!isVisited[coord])
                {
                    isVisited[coord] = true;
                    Node<(int, int)> nodeNewvisited = new Node<(int, int)>(coord);
                    tree.AddChild(nodeToVisit, nodeNewvisited);
                    nodesQueue.Enqueue(nodeNewvisited);
                }
            }
        }
        return tree;
    }   
    
    //Este tiene semilla completamente aleatoria System Random
    // One generator serves every call, so calls within the same clock tick don't share a time seed.
    private static Random rand = new Random();

    /// <summary>
    /// Empties the list passed in while filling the result, and returns a new shuffled list. Each
    /// remaining element is equally likely to be drawn next.
    /// </summary>
    public static List<T> Randomize<T>(List<T> list)
    {
        List<T> neighbours = new List<T>();

        while (list.Count > 0)
        {
            int index = rand.Next(0, list.Count);
            neighbours.Add(list[index]);
            list.RemoveAt(index);
        }

        return neighbours;
    }
}
