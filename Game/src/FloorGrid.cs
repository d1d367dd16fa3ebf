using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of T indexed by positions centred on (0,0), plus a position-to-connected-positions
/// dictionary that must be set before any neighbour-connection query.
/// </summary>
public class FloorGrid<T> {
    private T[,] array;
    private int maxX;
    private int maxY;

    private Dictionary<(int,int),List<(int,int)>> conectedNeighbours;

    public FloorGrid(int maxX=15, int maxY=15) {
        if (maxX <= 0 || maxY <= 0) {
            throw new System.Exception("ERROR: INVALID MaxX or MaxY in FloorGrid Constructor.");
        }

        
        // Even sizes are rounded up to odd so (0,0) sits in the exact centre; e.g. 14 becomes 15,
        // giving positions -7..7.
        maxX = (maxX%2==0) ? maxX+1 : maxX;
        maxY = (maxY%2==0) ? maxY+1 : maxY;

        this.maxX = maxX;
        this.maxY = maxY;

        this.array = new T[maxX, maxY];
    }

    // Recibe una posicion e devulve el elemento de la estructura situado en esa posicion
    public T GetElement((int,int) coord) {
        (int,int) index = PositionToIndex(coord);
        if (!IsValid(index)) {
            throw new System.Exception("ERROR: INVALID POSITION IN FloorGrid GetElement()");
        }
        return array[index.Item1, index.Item2];
    }

    // Recibe una posicion y un elemento y rellena esa posicion en la estructura con ese elemento
    public void Fill((int,int) coord, T element) {
        (int,int) index = PositionToIndex(coord);
        if (!IsValid(index)) {
            throw new System.Exception("ERROR: INVALID POSITION " + index + " IN FloorGrid Fill()");
        }
        array[index.Item1, index.Item2] = element;
    }

    // Dada una posicion en cosrdenadas array, nos dice si es una posicion correcta o no
    private bool IsValid((int,int) coord) {
        int x = coord.Item1; 
        int y = coord.Item2; 
        return (0<=x && x<maxX) && (0<=y && y<maxY);
    }

    // Dada una posicion en formato coordenada array, devulve la posicion en formato coordenada i=0 j=0
    // La posicion 0,0 estara en los indices (array.Length/2,array.Lenght/2)
    public (int,int) IndexToPosition((int,int) coord) {
        int i = coord.Item1;
        int j = coord.Item2;
        // Example with maxX 15: index 0 maps to position -7 and index 7 to position 0.
        return (i-(maxX/2), j-(maxY/2));
    }

    // Dada una posicion en formato coordenada i=0 j=0, devulve la posicion en formato coordenada array
    // La posicion 0,0 estara en los indices (array.Length/2,array.Lenght/2)
    public (int,int) PositionToIndex((int,int) coord) {
        int i = coord.Item1;
        int j = coord.Item2;
        return (i+(maxX/2), j+(maxY/2));
    }

    public List<(int,int)> GetPositionNeigbours((int,int) coord) {
        (int,int) index = PositionToIndex(coord);
        int i = index.Item1;
        int j = index.Item2;

        (int,int)[] indexPosiblesVecinos = new (int,int)[4] {
            (i+1,j), (i,j+1), (i-1,j), (i,j-1)
        };

        List<(int,int)> posicionesCorrectas = new List<(int,int)>();
        foreach((int,int) pos in indexPosiblesVecinos) {
            if (IsValid(pos))
                posicionesCorrectas.Add(IndexToPosition(pos));
        }
        return posicionesCorrectas;
    }

    public List<(int,int)> GetPositionNotNullNeigbours((int,int) coord) {
        (int, int) indexPos = PositionToIndex(coord);
        int i = indexPos.Item1;
        int j = indexPos.Item2;

        (int, int)[] posiblesVecinos = new (int, int)[4] {
            (i + 1, j), (i, j + 1), (i - 1, j), (i, j - 1)
        };

        List<(int,int)> posicionesCorrectas = new List<(int,int)>();
        foreach((int,int) pos in posiblesVecinos) {
            if (IsValid(pos))
                if(array[pos.Item1, pos.Item2] != null)
                    posicionesCorrectas.Add(IndexToPosition(pos));
        }
        return posicionesCorrectas;
    }

    public List<(int,int)> GetPositionNullNeigbours((int,int) coord) {
        (int, int) indexPos = PositionToIndex(coord);
        int i = indexPos.Item1;
        int j = indexPos.Item2;

        (int, int)[] posiblesVecinos = new (int, int)[4] {
            (i + 1, j), (i, j + 1), (i - 1, j), (i, j - 1)
        };

        List<(int,int)> posicionesCorrectas = new List<(int,int)>();
        foreach((int,int) pos in posiblesVecinos) {
            if (IsValid(pos))
                if(array[pos.Item1, pos.Item2] == null)
                    posicionesCorrectas.Add(IndexToPosition(pos));
        }
        return posicionesCorrectas;
    }

    // Devuleve una lista de tulpas (elemento, posicion(coordenada i=0, j=0)) de los elementos de entrada en la estructura
    public List<(T, (int, int))> GetAllElements() {
        List<(T, (int, int))> elementos = new List<(T, (int, int))>();
        for (int i=0; i<maxX; i++) {
            for (int j=0; j<maxY; j++) {
                if (array[i, j] != null) {
                    elementos.Add((array[i, j], IndexToPosition((i,j))));
                }
            }
        }
        return elementos;
    }

    /// <summary>
    /// Gives every filled position an empty list; positions added later have no key and throw in
    /// GetConectedNeighbours.
    /// </summary>
    public void InitConectedDict() {
        conectedNeighbours = new Dictionary<(int, int),List<(int, int)>>();
        List <(T, (int,int))> listaRooms = GetAllElements();
        foreach((T, (int,int)) tupla in listaRooms)
        {
            (int, int) element = tupla.Item2;
            conectedNeighbours.Add(element, new List<(int, int)>());
        }
    }

    public List<(int, int)> GetConectedNeighbours((int,int) coord) {
        return conectedNeighbours[coord];
    }

    /// <summary>
    /// Works in positions, not indices, and does no bounds check, so out-of-grid neighbours are
    /// still returned. Throws if coord has no dictionary entry.
    /// </summary>
    public List<(int, int)> GetNonConectedNeighbours((int,int) coord) {
        int i = coord.Item1;
        int j = coord.Item2;

        // Los posibles vecinos son los 4 puntos cardinales en un array 2D
        List<(int, int)> posiblesVecinos = new List<(int, int)>() {
            (i + 1, j), (i, j + 1), (i - 1, j), (i, j - 1)
        };

        // A separate list is needed because removing from posiblesVecinos while iterating it would
        // throw.
        List<(int,int)> vecinosCorrectos = new List<(int, int)>() {
            (i + 1, j), (i, j + 1), (i - 1, j), (i, j - 1)
        };

        // Aquellos vecinos conectados que retorna la estructura de datos se eliminan de la lista de posibles vecinos
        List<(int, int)> vecinosConectados = conectedNeighbours[coord];
        foreach((int, int) vecino in posiblesVecinos) {
            if (vecinosConectados.Contains(vecino)) {
                vecinosCorrectos.Remove(vecino);
            }
        }

        // Al final, como por exclusion y porque ya estan correctamente ordenadas quedan los vecinos no conectados y se devuleven
        return vecinosCorrectos;
    }

    // Recibe una posicion y la rellena con una conectedNeigbours que es una lista de posiciones
    public void SetConectedNeighbours((int, int) coord, List<(int, int)> neighbours) {
        conectedNeighbours[coord] = neighbours;
    }

    // Recibe una posicion y la tupla del vecino a añadir. Lo añade a la lista.
    public void AddConectedNeighbour((int, int) coord, (int, int) coordNeighbour) {
        List<(int, int)> orderedConnectedNeighbours = GetConectedNeighbours(coord);
        orderedConnectedNeighbours.Add(coordNeighbour);
        SetConectedNeighbours(coord, orderedConnectedNeighbours);
    }

    // Recibe un arbol y rellena la estructura conectedNeighbours con las posiciones conectadas de cada nodo
    public void FillConectedDict(TreeFloor<(int, int)> tree) {
        // Resets the dictionary first so earlier connections never survive.
        InitConectedDict();
        List<Node<(int,int)>> nodos = tree.GetNodes();
        foreach(Node<(int,int)> node in nodos) {
            (int, int) coord = node.GetData();
            List<Node<(int,int)>> orderedConnectedNodes = node.GetConected();
            List<(int, int)> conectedCoordinates = new List<(int, int)>();
            foreach(Node<(int,int)> conectedNode in orderedConnectedNodes) {
                conectedCoordinates.Add(conectedNode.GetData());
            }
            conectedNeighbours[coord] = conectedCoordinates;
        }
    }

    public Dictionary<(int,int),List<(int,int)>> GetConectedNeighboursDict() {
        // Copies the dictionary itself but not its lists, which stay shared.
        return new Dictionary<(int,int),List<(int,int)>>(conectedNeighbours);
    }

    public void SetConectedNeighboursDict(Dictionary<(int,int),List<(int,int)>> dict) {
        conectedNeighbours = dict;
    }

    public void CopyConectedNeighboursDict(FloorGrid<string> grid) {
        conectedNeighbours = grid.GetConectedNeighboursDict();
    }
}
