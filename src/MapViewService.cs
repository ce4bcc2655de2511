/*
 * Builds a layered 2D background from MapViewData and also writes such data back from an edited
 * scene. Loading caches every listed spritesheet in a SpritesheetPool. It then creates one child
 * object per layer under mapView.root, placed at the layer's z, and one SpriteRenderer object per
 * tile with its flip, rotation and an optional callback. Saving walks mapView.root's children the
 * other way and rebuilds layers and tiles from transforms and renderers. It collects each distinct
 * spritesheet name and writes the compressed serialized data to a .bytes file. Spritesheet names
 * are stored bare and get the Background/ prefix only when loaded.
 */
using protobuf;
using snake.gameconfig;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MapViewService
{
    /// <summary>
    /// Relative folder for saved map files; the map name and extension are appended directly.
    /// </summary>
    private static string defaultConfigFile = "Assets/Configs/Resources/";

    public void LoadBackgroundSpritesFromData(MapViewData data, MapView mapView, Action<MapViewTile, GameObject, string> OnTileAdded = null)
    {
        var spritesheetPaths = new List<string>(data.spritesheets.Count);
        for (var i = 0; i < data.spritesheets.Count; ++i)
        {
            // Every sheet name gets the Background/ prefix, and tile lookups below use the same
            // prefix, so their keys match the cache.
            spritesheetPaths.Add("Background/" + data.spritesheets[i]);
        }

        // load sprites from all spritePacks and store them in some spritePools
        var spritesheetPool = new SpritesheetPool();
        spritesheetPool.RefreshCache(spritesheetPaths, null);

        var tileCount = 0;
        for (var j = 0; j < data.layers.Count; ++j)
        {
            var layer = data.layers[j];

            var layerScene = new GameObject();
            layerScene.transform.SetParent(mapView.root.transform);
            layerScene.name = layer.name;

            // The layer's z becomes the depth of the layer object; tiles sit at local z 0 inside
            // it.
            layerScene.transform.position = new Vector3(0, 0, layer.z);

            for (var t = 0; t < layer.tiles.Count; ++t)
            {
                ++tileCount;

                var tile = layer.tiles[t];
                var go = new GameObject();
                go.name = tile.spriteName;
                go.transform.SetParent(layerScene.transform);

                var spriteRenderer = go.AddComponent<SpriteRenderer>();
                spriteRenderer.sprite = spritesheetPool.GetSprite("Background/" + tile.spritesheet, tile.spriteName);
                spriteRenderer.sortingOrder = tile.sortingOrder;
                spriteRenderer.sortingLayerID = tile.sortingLayerID;
                spriteRenderer.material = mapView.material;

                // Tile x and y are applied as positions local to the layer object.
                go.transform.localPosition = new Vector3(tile.x, tile.y, 0);

                // flip sprite by transforming local scale
                if (tile.flipX != 0)
                {
                    // A zero flip value means not set. When only flipX is set, the Y scale stays
                    // 1; for example flipX -1 and flipY 0 give scale (-1, 1).
                    var flipY = 1f;

                    if (tile.flipY != 0)
                    {
                        flipY = tile.flipY;
                    }

                    go.transform.localScale = new Vector2(tile.flipX, flipY);
                }
                else if (tile.flipY != 0)
                {
                    // Only flipY is set here, so the X scale stays 1.
                    go.transform.localScale = new Vector2(1, tile.flipY);
                }

                // rotate sprite on Z axis
                if (tile.rotation != 0)
                {
                    go.transform.localRotation = Quaternion.Euler(0, 0, tile.rotation);
                }

                // The callback gets the tile data, the object just created and the layer name.
                if (OnTileAdded != null)
                {
                    OnTileAdded.Invoke(tile, go, layer.name);
                }
            }
        }
    }

    public void SaveBackgroundSpritesData(MapView mapView, string mapName)
    {
        var layerRoot = mapView.root.transform;
        var tileCount = 0;

        var data = new MapViewData();
        for (var i = 0; i < layerRoot.childCount; ++i)
        {
            var layer = new MapViewLayer();
            var go = layerRoot.GetChild(i);
            layer.name = go.name;
            // Layer depth is read from world z, which matches the z written on load.
            layer.z = go.transform.position.z;

            // GetComponentsInChildren searches the whole subtree of the layer, so nested renderers
            // also become tiles of this layer.
            var children = go.GetComponentsInChildren<SpriteRenderer>();
            foreach (var child in children)
            {
                ++tileCount;

                var tile = new MapViewTile();

                // World x and y are saved, while load applies them as local positions. The two
                // agree when the root and the layer objects sit at x = y = 0.
                tile.x = child.transform.position.x;
                tile.y = child.transform.position.y;

                // Scales of exactly 1 and a zero rotation leave the tile fields unset, matching
                // load, which treats zero as no flip or no rotation.
                if (child.transform.localScale.x != 1)
                {
                    tile.flipX = child.transform.localScale.x;
                }

                if (child.transform.localScale.y != 1)
                {
                    tile.flipY = child.transform.localScale.y;
                }

                if (child.transform.localRotation.eulerAngles.z != 0)
                {
                    tile.rotation = child.transform.localRotation.eulerAngles.z;
                }

                if (child.sprite == null)
                {
                    Debug.Log(child);
                    continue;
                }
                // A tile without a sprite is logged above and skipped.
                tile.spriteName = child.sprite.name;
                // The spritesheet name is the sprite's texture name. Load later prefixes it with
                // Background/ to find the sheet in the pool.
                tile.spritesheet = child.sprite.texture.name;

                tile.sortingOrder = child.sortingOrder;
                tile.sortingLayerID = child.sortingLayerID;

                layer.tiles.Add(tile);

                // Each sheet name is recorded once, in first-seen order, so the list load caches
                // has no duplicates.
                if (!data.spritesheets.Contains(tile.spritesheet))
                {
                    data.spritesheets.Add(tile.spritesheet);
                }
            }

            data.layers.Add(layer);
        }

        var name = mapName;
        // A trailing -original suffix is dropped, so mapName forest-original saves to
        // forest.bytes.
        if (name.EndsWith("-original"))
        {
            name = name.Substring(0, name.Length - "-original".Length);
        }

        var configFile = defaultConfigFile + name + ".bytes";
        // The data is serialized with MessageWriter and compressed, then written to the file,
        // replacing any file of that name.
        File.WriteAllBytes(configFile, net.rpc.Compression.Compress(MessageWriter.ToBytes(data)));

        Debug.Log("total tiles: " + tileCount);
        Debug.Log("saved to " + configFile);
    }
}
