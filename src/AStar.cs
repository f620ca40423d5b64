/*
 * Finds a shortest path between two blocks of a GridLevel using A* search. Search owns per-block
 * score arrays, a came-from table and a neighbor cache, each sized xBlocks by yBlocks.
 * BlockComparer holds references to the same two score arrays, so the queue compares blocks by
 * whatever scores Search last wrote.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AStar
{
    #region BlockComparer Class
    public class BlockComparer : IComparer<GridBlock>
    {
        float[,] _gScores;
        float[,] _fScores;

        public BlockComparer(float[,] gScores, float[,] fScores)
        {
            _gScores = gScores;
            _fScores = fScores;
        }

        /// <summary>
        /// Cmpare two blocks and returns -1 if block1 has a lower f score then block2, 0 if they are equal or 1 if f of block1 is higher then block2
        /// </summary>
        /// <param name="block1"></param>
        /// <param name="block2"></param>
        /// <returns></returns>
        public int Compare(GridBlock block1, GridBlock block2)
        {
            // Ranks a block by its g entry plus its f entry, and lower sums leave the queue first.
            float f1 = _gScores[block1.x, block1.y] + _fScores[block1.x, block1.y];
            float f2 = _gScores[block2.x, block2.y] + _fScores[block2.x, block2.y];

            if (f1 == f2)
                return 0;

            if (f1 > f2)
                return 1;

            return -1;
        }
    }
    #endregion

    public static List<GridBlock> Search(GridLevel level, GridBlock source, GridBlock destination)
    {
        float[,] gScores = new float[level.xBlocks, level.yBlocks];
        float[,] fScores = new float[level.xBlocks, level.yBlocks];

        ComparerPriorityQueue<GridBlock> prio = new ComparerPriorityQueue<GridBlock>(new BlockComparer(gScores, fScores));
        GridBlock[,] cameFrom = new GridBlock[level.xBlocks, level.yBlocks];
        List<GridBlock>[,] neighborBlocks = new List<GridBlock>[level.xBlocks, level.yBlocks];

        //set all gScores to a very large value
        for (int i = 0; i < level.xBlocks; i++)
        {
            for (int j = 0; j < level.yBlocks; j++)
            {
                // Marks every block as not yet reached, so the first real cost found for any block
                // is lower and always accepted.
                gScores[i, j] = int.MaxValue;
            }
        }

        gScores[source.x, source.y] = 0;
        prio.Add(source);
        int iterationCount = 0;

        while (!prio.isEmpty)
        {
            GridBlock current = prio.Dequeue();

            //check if current block is the destination
            if (current == destination)
            {
                List<GridBlock> list = new List<GridBlock>();
                // Walks cameFrom back from the destination and inserts at the front, so the list
                // runs from source to destination. When source equals destination the result is
                // just the source.
                while (current != source)
                {
                    list.Insert(0, current);
                    current = cameFrom[current.x, current.y];
                }
                list.Insert(0, source);

                return list;
            }

            //generate all the neighbors of the current block
            if (neighborBlocks[current.x, current.y] == null)
                neighborBlocks[current.x, current.y] = GameManager.interfaceManager.pathManager.FindNeighbors(level, current, destination);

            List<GridBlock> neighbors = neighborBlocks[current.x, current.y];
            for (int i = 0; i < neighbors.Count; i++)
            {
                GridBlock neighbor = neighbors[i];

                // The step cost is the Euclidean distance between grid coordinates. From g 2, a
                // neighbor one cell away on both axes gives 2 + 1.414 = 3.414.
                float tentative_gScore = gScores[current.x, current.y] + Vector2.Distance(new Vector2(current.x, current.y), new Vector2(neighbor.x, neighbor.y));

                // Only a strictly cheaper route updates the neighbor and queues it. There is no
                // closed set, so a block can be queued again whenever its cost drops.
                if (tentative_gScore < gScores[neighbor.x, neighbor.y])
                {
                    gScores[neighbor.x, neighbor.y] = tentative_gScore;
                    fScores[neighbor.x, neighbor.y] = tentative_gScore + GameManager.interfaceManager.pathManager.DistanceCostEstimate(level, neighbor, destination);
                    cameFrom[neighbor.x, neighbor.y] = current;
                    prio.Add(neighbor);
                }
            }

            iterationCount++;
        }

        // The queue emptied without reaching the destination, so the caller gets null rather than
        // an empty list.
        return null;
    }
}
