using System;
using Sfs2X.Entities;
using Sfs2X.Server;
using UnityEngine;

/// <summary>
/// The host's part: builds a game's scene as the scene file would, runs it frame by frame, feeds
/// scripted input, contacts and server messages, and prints what a player would see.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "ludo": LudoExample.Run(); return 0;
            case "car_race": CarRaceExample.Run(); return 0;
            case "tapemfast": TapEmFastExample.Run(); return 0;
            case "colorcube": ColorCubeExample.Run(); return 0;
            case "bubbleshooter": BubbleShooterExample.Run(); return 0;
            case "puzzle": PuzzleExample.Run(); return 0;
        }
        Console.WriteLine("usage: dotnet run --project example -- ludo|car_race|tapemfast|colorcube|bubbleshooter|puzzle");
        return 1;
    }

    /// <summary>Runs the player loop for the given game time in frames of `step` seconds.</summary>
    public static void Frames(float seconds, float step = 0.1f)
    {
        for (var t = 0f; t < seconds - 0.0001f; t += step) PlayerLoop.Frame(step);
    }

    /// <summary>Creates the scene's ConnectionConfigs (localhost:9933, the given zone and room) and the
    /// "NetworkEntityService" object that uses it.</summary>
    public static ConnectionConfigs AddNetworkService(string zone, string roomName)
    {
        var configs = ScriptableObject.CreateInstance<ConnectionConfigs>();
        configs.host = "localhost";
        configs.port = 9933;
        configs.zone = zone;
        configs.roomName = roomName;
        new GameObject("NetworkEntityService").AddComponent<NetworkEntityService>().connectionConfigs = configs;
        return configs;
    }

    /// <summary>Starts the server stand-in where `configs` points and creates its room, with the room
    /// variable "gameState" set when `gameState` is given.</summary>
    public static GameServer StartServer(ConnectionConfigs configs, string gameState = null) => StartServer(configs, out _, gameState);

    public static GameServer StartServer(ConnectionConfigs configs, out Room room, string gameState = null)
    {
        var server = GameServer.Start(configs.host, configs.port);
        room = server.CreateRoom(configs.roomName);
        if (gameState != null) server.SetRoomVariable(configs.roomName, "gameState", gameState);
        return server;
    }
}
