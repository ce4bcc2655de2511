/*
 * Splits a list into consecutive groups of at most size items, in order: 7 items with size 3 give
 * groups of 3, 3 and 1.
 */
using System.Collections.Generic;
public static class CollectionUtil {
	public static List<List<T>> GroupBySize<T>(List<T> items, int size){
		List<List<T>> groups = new List<List<T>>();
		for(int i = 0; i < items.Count;){
			List<T> groupedByTeam = new List<T>(size);
			for(int j = 0; j < size && i < items.Count; i++, j++){
				groupedByTeam.Add(items[i]);
			}
			groups.Add(groupedByTeam);
		}
		return groups;
	}
}
