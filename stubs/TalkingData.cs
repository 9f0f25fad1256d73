// Stand-in for the TalkingData analytics SDK: it keeps and logs the sessions started and ended and
// the account, so that a run shows them.
using System;
using System.IO;
using UnityEngine;

public enum AccountType { ANONYMOUS }

public static class TalkingDataGA
{
    public static int sessionsStarted;
    public static int sessionsEnded;

    public static void OnStart(string appId, string channelId)
    {
        sessionsStarted++;
        Debug.Log("TalkingData session " + sessionsStarted + " started (" + channelId + ")");
    }

    public static void OnEnd()
    {
        sessionsEnded++;
        Debug.Log("TalkingData session ended (" + sessionsEnded + " ended)");
    }

    // A stable id of this machine.
    public static string GetDeviceId()
    {
        const string machineId = "/etc/machine-id";
        return File.Exists(machineId) ? File.ReadAllText(machineId).Trim() : Environment.MachineName;
    }
}

public class TDGAAccount
{
    public static TDGAAccount current;

    public readonly string accountId;
    public AccountType accountType;

    TDGAAccount(string accountId)
    {
        this.accountId = accountId;
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        current = new TDGAAccount(accountId);
        Debug.Log("TalkingData account " + accountId);
        return current;
    }

    public void SetAccountType(AccountType type)
    {
        accountType = type;
        Debug.Log("TalkingData account type " + type);
    }
}
