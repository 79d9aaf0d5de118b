/*
 * Base for world decorators; Decorate does nothing unless a subclass overrides it.
 */
using System;

public class DecorationGenerator
{
    public virtual void Decorate(Chunk chunk, Random rand)
    {
    }
}
