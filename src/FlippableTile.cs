/*
 * A Tile whose refresh just calls the base, while GetTileData sets no tile data at all.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class FlippableTile : Tile {
    public override void RefreshTile(Vector3Int position, ITilemap tilemap) {
        base.RefreshTile(position, tilemap);
    }

    public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) {
    }

}
