/*
 * Loads mock login credentials from a JSON text asset named mocktickets in Resources and looks
 * them up by id. A missing or unparsable asset gives an empty MockTickets whose credentials are
 * null, which GetTicket treats as no match.
 */
using System;
using UnityEngine;

public class MockCredential
{
    public string id;
    public string ticket;
}

public class MockTickets
{
    public MockCredential[] credentials;

    public static MockTickets LoadTickets()
    {
        var file = Resources.Load("mocktickets") as TextAsset;
        if (file == null)
        {
            return new MockTickets();
        }
        var text = file.text;
        try
        {
            MockTickets ticket = JsonFx.Json.JsonReader.Deserialize<MockTickets>(text);
            return ticket;
        }
        catch (Exception)
        {
            return new MockTickets();
        }
    }

    public MockCredential GetTicket(string id)
    {
        if (credentials == null)
        {
            return null;
        }
        // Linear scan in which the first entry with an equal id wins, so a later duplicate is
        // never returned.
        for (var i = 0; i < credentials.Length; i++)
        {
            if (credentials[i].id == id)
            {
                return credentials[i];
            }
        }
        return null;
    }
}
