/*
 * Hands out drawing colors in a fixed, repeating order from a list of 26 colors built once in the
 * constructor. PopColor advances a shared index and returns the color there, and StepBack moves
 * that index back one, so the next PopColor returns the same color again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace InterReg
{
    class clsColorCycler
    {
        private List<System.Drawing.Color> Colors;
        int CurrentIndex = -1;            //Since we will be incrementing this value before using it, we want it to start at -1, 
                                //so our first selected index will be 0
        public clsColorCycler()
        {
            Colors = new List<Color>();
            Colors.Add(Color.Blue);
            Colors.Add(Color.Red);
            Colors.Add(Color.Green);
            Colors.Add(Color.Orange);
            Colors.Add(Color.Violet);
            Colors.Add(Color.DarkCyan);
            Colors.Add(Color.Magenta);
            Colors.Add(Color.Indigo);
            Colors.Add(Color.Crimson);
            Colors.Add(Color.CornflowerBlue);
            Colors.Add(Color.DarkRed);
            Colors.Add(Color.Fuchsia);
            Colors.Add(Color.Tomato);
            Colors.Add(Color.DarkGoldenrod);
            Colors.Add(Color.Chocolate);
            Colors.Add(Color.Teal);
            Colors.Add(Color.DarkOrchid);
            Colors.Add(Color.DarkViolet);
            Colors.Add(Color.Firebrick);
            Colors.Add(Color.DarkBlue);
            Colors.Add(Color.DeepPink);
            Colors.Add(Color.DarkMagenta);
            Colors.Add(Color.SteelBlue);
            Colors.Add(Color.DarkOliveGreen);
            Colors.Add(Color.CadetBlue);
            Colors.Add(Color.DarkSlateGray);
        }

        public Color PopColor()
        {
            CurrentIndex++;
            // After the last color (index 25) the index wraps to 0, so the 27th call returns Blue
            // again.
            if (CurrentIndex >= Colors.Count)
            {
                CurrentIndex = 0;
            }
            return Colors[CurrentIndex];
        }

        public void StepBack()
        {
            CurrentIndex--;
            // Called before any PopColor, the index goes from -1 to -2 and wraps to 25. The next
            // PopColor then wraps to 0 and still returns Blue.
            if (CurrentIndex < 0)
            {
                CurrentIndex = Colors.Count -1 ;
            }
        }
    }

}
