/*
 * Pairs a Tile with a snapshot of its Generation taken at construction; the stored Generation
 * stays as it was even if the tile's own value later changes.
 */
namespace org.fentetix.cmcf.gis.engine
{
    class TileQueueWrapper
    {
        public Tile Tile
        {
            get { return myTile; }
            set { myTile = value; }
        }
        public ulong Generation
        {
            get { return myGeneration; }
            set { myGeneration = value; }
        }

        public TileQueueWrapper(Tile tile)
        {
            myGeneration = tile.Generation;
            myTile = tile;
        }
        private Tile myTile;
        private ulong myGeneration;
    }
}
