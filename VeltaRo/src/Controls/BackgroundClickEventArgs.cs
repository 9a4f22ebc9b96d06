/*
 * Carries the X and Y square coordinates of a background click as read-only fields, set once by
 * the constructor.
 */
using System;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Arguments for background click events
    /// </summary>
    public class BackgroundClickEventArgs : EventArgs
    {
        public readonly int SquareX;
        public readonly int SquareY;

        public BackgroundClickEventArgs(int squareX, int squareY)
        {
            SquareX = squareX;
            SquareY = squareY;
        }
    }
}
