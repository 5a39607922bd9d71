/*
 * Reports which boards appeared and which disappeared; a null list for either becomes an empty
 * list, so handlers can enumerate both without null checks.
 */
using System;
using System.Collections.Generic;

namespace A3p0Comms
{
    public class BoardConnectionChangedArgs : EventArgs
    {
        public readonly IEnumerable<string> boardsAdded;
        public readonly IEnumerable<string> boardsRemoved;

        public BoardConnectionChangedArgs(IEnumerable<string> boardsAdded, IEnumerable<string> boardsRemoved)
        {
            this.boardsAdded = boardsAdded ?? new List<string>();
            this.boardsRemoved = boardsRemoved ?? new List<string>();
        }
    }
}
