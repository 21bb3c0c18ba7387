/*
 * A serializable struct with a scope string and the unsigned expires and deadline values.
 */
using System;

[Serializable]
internal struct QiniuSessionUtils { 
    public string scope;

    public ulong expires;

    public ulong deadline;
}
