// The stand-in's natives: each call is printed; a requested asset loads at once.
using System;
using System.Collections.Generic;

namespace GTA.Native;

public enum Hash
{
    SET_VEHICLE_BURNOUT, HAS_NAMED_PTFX_ASSET_LOADED, REQUEST_NAMED_PTFX_ASSET, USE_PARTICLE_FX_ASSET,
    START_PARTICLE_FX_LOOPED_ON_ENTITY, SET_PARTICLE_FX_LOOPED_COLOUR, STOP_PARTICLE_FX_LOOPED
}

public static class Function
{
    internal static HashSet<object> loaded = new();
    internal static int effects;

    public static void Call(Hash hash, params object[] arguments) => Call<object>(hash, arguments);

    public static T Call<T>(Hash hash, params object[] arguments)
    {
        Console.WriteLine(hash + " " + string.Join(" ", Array.ConvertAll(arguments, a => FormattableString.Invariant($"{a}"))));
        if (hash == Hash.REQUEST_NAMED_PTFX_ASSET)
            loaded.Add(arguments[0]);
        // Unlike the game, which gives its own handles, looped effects here get 1, 2, 3 in start
        // order, reset by Script.Load.
        if (hash == Hash.START_PARTICLE_FX_LOOPED_ON_ENTITY)
            return (T)(object)++effects;
        return hash == Hash.HAS_NAMED_PTFX_ASSET_LOADED ? (T)(object)loaded.Contains(arguments[0]) : default;
    }
}
