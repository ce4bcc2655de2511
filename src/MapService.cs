/*
 * Tests and clamps positions against a map's playable area, a rectangle centered on the origin
 * that extends half its width and half its height each way, edges included. With a null map every
 * position counts as outside, and clamping returns an unchanged copy.
 */
using common;
using snake.gameconfig;
using snake.model;
using snake.model.items;

public class MapService
{

    public MapService()
	{ }

	public bool IsPositionInPlayableArea(MapTemplate map, LongPosition pos)
	{
		if(map != null)
		{
			if(pos.x > map.playableArea.x/2)
			{
				return false;
			}
			
			if(pos.x < -(map.playableArea.x/2))
			{
				return false;
			}
			
			if(pos.y > map.playableArea.y/2)
			{
				return false;
			}
			
			if(pos.y < -(map.playableArea.y/2))
			{
				return false;
			}
            return true;
        }
        return false;
    }
	
	public LongPosition GetClosestPositionInPlayableArea(MapTemplate map, LongPosition pos)
	{
		// Each axis is clamped separately, e.g. width 20000 and x 12000 give x 10000.
		LongPosition closestPosition = new LongPosition(pos);
		
		if(map != null)
		{
			if(pos.x > map.playableArea.x/2)
			{
				closestPosition.x = map.playableArea.x/2;
			}
			
			if(pos.x < -(map.playableArea.x/2))
			{
				closestPosition.x = -(map.playableArea.x/2);
			}
			
			if(pos.y > map.playableArea.y/2)
			{
				closestPosition.y = map.playableArea.y/2;
			}
			
			if(pos.y < -(map.playableArea.y/2))
			{
				closestPosition.y = -(map.playableArea.y/2);
			}
		}
		
		return closestPosition;
	}
}
