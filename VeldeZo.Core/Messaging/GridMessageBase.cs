/*
 * A message carrying a GridDto. It is the base of the cognitive property messages and of the
 * notice that a grid was activated.
 */
using VeldeZo.Core.DTO;

namespace VeldeZo.Core.Messaging
{
    public class GridMessageBase : EventMessageBase
    {
        protected GridMessageBase()
        {
        }
        protected GridMessageBase(GridDto grid)
        {
            Grid = grid;
        }

        public GridDto Grid { get; set; }
    }

    public class GridActivatedMessage : GridMessageBase
    {
        public GridActivatedMessage(GridDto grid) : base(grid)
        {
            Message = "Grid Activated";
        }
    }
}
