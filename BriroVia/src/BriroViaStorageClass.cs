/*
 * Abstract NSObject base whose subclasses implement initWithPlist from an NSDictionary.
 */
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
    abstract public class BriroViaStorageClass:NSObject
    {
        abstract public BriroViaStorageClass initWithPlist(NSDictionary p);
    }
  
}
