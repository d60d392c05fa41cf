/*
 * Static numeric helpers: a doubling counter, an array sum and a Hamming window generator.
 */
using System;
using UnityEngine;

namespace SelneRo {
    public class MathUtil2 {

        /// <summary>
        /// Counts how many doublings from 1 are needed to reach at least x, and returns that count
        /// rather than the power. For example, x = 5 gives 3 (1, 2, 4, 8), and x of 1 or less gives
        /// 0.
        /// </summary>
        public static float next_p2(float x) {
            int pot = 1;
            int i = 0;
            while (pot < x) {
                pot *= 2;
                i++;
            }

            return i;
        }

        public static float array_sum(float[] input){
            float result = 0;
            foreach(float x in input){
                result += x;
            }
            return result;
        }

        /// <summary>
        /// 生成汉明窗口
        /// </summary>
        /// <returns>The hamming.</returns>
        /// <param name="wl">窗长.</param>
        public static float[] hamming(int wl) {
            float[] flHamming = new float[wl];

            // w[i] = 0.54 - 0.46 * cos(2 * pi * i / (wl - 1)); for wl = 5 this gives 0.08, 0.54,
            // 1.0, 0.54, 0.08.
            for (int i = 0; i < wl; i ++) {
                float t = 6.2831855f * i / (wl - 1);
                flHamming[i] = 0.54f - 0.46f * (float)System.Math.Cos(t);
            }
            return flHamming;
        }

    }


}
