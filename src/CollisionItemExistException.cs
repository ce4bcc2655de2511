/*
 * Thrown by NGCollisionRepository when an id is added twice or is still present after removal.
 */
using System;

public class CollisionItemExistException : Exception
{
    public CollisionItemExistException(string msg) : base(msg)
    {
    }
}
