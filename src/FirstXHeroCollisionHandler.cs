/*
 * Collects up to num heroes from a quad-tree query that pass a caller-supplied IsValid check.
 * Prepare must run before each query to set the limit and filter and clear earlier results.
 */
using common;
using snake.model;
using System;
using System.Collections.Generic;
public class FirstXHeroCollisionHandler : GenericCollisionHandler
{
	public readonly List<HeroTO> collidedHeroes = new List<HeroTO>();
	private int num;
	private IsValid isValid;

	public FirstXHeroCollisionHandler() {}

	public void Prepare(int num, IsValid valid) {
		this.num = num;
		this.collidedHeroes.Clear();
		this.isValid = valid;
	}

	public override bool ApplyFoundItem(CollidableContext collidableContext, NGQuadTreeItem item)
	{
		HeroNGCollidable collidable = item as HeroNGCollidable;
		if (collidable == null) {
			return true;
		}
		HeroTO hero = collidable.GetHeroTO();
		if (isValid(collidableContext, hero)) {
			collidedHeroes.Add (hero);
		}
		// Returns false once num heroes are collected. With num 0, the first hero item, valid or
		// not, returns false; non-hero items never count.
		return collidedHeroes.Count < num;
	}
}
