/*
 * Advances a height field one step of a damped 2D wave equation on a row-major grid. Border cells
 * are never written. An optional byte mask can block cells or scale their values. The method also
 * reports the largest absolute value it wrote.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public static class LinearWaveEqueationSolver {
        public const float MaxDt = 1.412f;

        public static void Solve(float[] field, float[] fieldNew, float[] fieldSpeed, byte[] fieldObstruction, 
                                  Vector2Int gridSize, float timeDelta, float damping, out float maxValue) {
            // This stays negative infinity if no interior cell is updated, such as when either
            // grid dimension is 2 or less or every cell is blocked.
            maxValue = float.NegativeInfinity;
            bool isObstructionNull = fieldObstruction == null;
            // This keeps 1 when there is no mask; with a mask it is set again for each cell before
            // use.
            float fieldObstructionValue = 1;

            for (int j = 0; j < gridSize.y; j++) {
                int p = j * gridSize.x;
                for (int i = 0; i < gridSize.x; i++) {
                    // Border cells are skipped, so fieldNew keeps whatever it held there and
                    // neighbour reads below never leave the array.
                    if (i > 0 && j > 0 && i < gridSize.x - 1 && j < gridSize.y - 1) {
                        // A mask value of 0 blocks the cell completely: its speed and new value
                        // are left untouched.
                        if (isObstructionNull || fieldObstruction[p] != 0) {
                            if (!isObstructionNull)
                                fieldObstructionValue = fieldObstruction[p] * 0.003921569f;

                            // Neighbour average minus the centre: 0 on a flat field, and positive
                            // when the cell sits below its neighbours.
                            float fieldSum = (
                                                   field[p - 1] + field[p + 1] +
                                                   field[p + gridSize.x] + field[p - gridSize.x]
                                                   ) * 0.25f - field[p];

                            fieldSpeed[p] += fieldSum * timeDelta;
                            // Speed accumulates across calls, while the written value is reduced
                            // by damping and the mask each step.
                            fieldNew[p] = (field[p] + fieldSpeed[p]) * damping * fieldObstructionValue;

                            float absValue = fieldNew[p] > 0 ? fieldNew[p] : -fieldNew[p];
                            if (absValue > maxValue)
                                maxValue = absValue;
                        }
                    }
                    // p advances for every cell, border included, so it always equals j *
                    // gridSize.x + i.
                    p++;
                }
            }
        }
    }
}
