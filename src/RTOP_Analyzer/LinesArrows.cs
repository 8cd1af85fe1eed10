/*
 * Enumerations for drawing: a line's texture (solid, dotted or dashed) and which way an arrow
 * points, left, right or any.
 */
using System.Windows;
using System.Windows.Controls;
using DataStructuresNS;
using CommonNS;

namespace LinesArrows
{
    // ****  *****  *****  **   **   **
    // *     *   *  *     * * * *  *  *
    // ****  *   *  **    *  *  * *    *
    // *     ** *   *     *     * *  *  *
    // ****  * *    ***** *     *  **

    public enum LineTexture
    {
        SOLID, DOTTED, DASHED
    };

    // *   *  *****  *   *  * *   *
    // *   * *   *   * *    *  *  *
    // *****  *   *   *     *   * *
    // *   * *   *   * *    *  *  *
    // *   *  *****  *   *  *   * *

    public enum ArrowDirection
    {
        /// <summary>
        /// Members carry implicit values starting at zero, so LEFT is the default value.
        /// </summary>
        LEFT, RIGHT, ANY
    };
}
