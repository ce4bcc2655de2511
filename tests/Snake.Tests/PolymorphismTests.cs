/*
 * Checks that polymorphic BattleEvent fields survive protobuf bytes through the type numbers
 * SnakePolyRegistry assigns. A known subclass inside a BattleRecordingTO comes back as the same
 * subclass. An unknown type number keeps its bytes and writes them back unchanged, and those bytes
 * read as the real subclass once they carry a known number.
 */
using System.IO;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.model;
using snake.model.events;
using Xunit;

/// <summary>
/// Polymorphic fields through SnakePolyRegistry.
/// </summary>
public class PolymorphismTests
{
    /// <summary>
    /// Runs before each test, since xUnit makes a new instance for every one.
    /// </summary>
    public PolymorphismTests()
    {
        // As Game.Awake does: the registry gives each subclass its type number and creator.
        new SnakePolyRegistry();
    }

    [Fact]
    public void RecordedBattleEventKeepsItsSubclassThroughBytes()
    {
        var turn = new ChangeDirectionEvent {
            tickNum = 12, eventKey = new EventKey { mappedPlayerId = 2, seqId = 5 }, direction = Direction.West };
        var recording = new BattleRecordingTO { playerId = "p1" };
        recording.events.Add(new BattleRecordedEvent { battleEvent = turn, currentTick = 10 });

        // Written with MessageWriter and merged into a fresh recording.
        var read = MessageReader.MergeFrom(new BattleRecordingTO(), MessageWriter.ToBytes(recording));

        // The read event is the concrete subclass, equal to the one written.
        Assert.IsType<ChangeDirectionEvent>(read.events[0].battleEvent);
        Assert.Equal(turn, read.events[0].battleEvent);
    }

    [Fact]
    public void UnknownSubclassIsWrittenBackAsItWasRead()
    {
        var stream = new MemoryStream();
        var output = new CodedOutputStream(stream);
        // Only the subclass's own payload is written, as the unknown event's kept bytes.
        new ChangeDirectionEvent { direction = Direction.West }.WriteSubMessageTo(output);
        output.Flush();
        // Type number 900 is not registered, so reading yields _UnknownBattleEvent.
        var unknown = BattleEvent.UnknownInstance(900, stream.ToArray());
        unknown.tickNum = 12;

        byte[] written = PolyMessageWriter.ToBytes(unknown);
        var readBack = PolyMessageReader.ReadFrom<BattleEvent>(BattleEventFieldReader.instance, written);

        Assert.IsType<_UnknownBattleEvent>(readBack);
        // Rewriting the unknown event gives the same bytes it was read from.
        Assert.Equal(written, PolyMessageWriter.ToBytes(readBack));

        // The kept bytes, sent under a type number the reader knows, read as that subclass.
        ((_UnknownBattleEvent)unknown)._inheritanceType =
            PolymorphismRegistry.GetInstance().GetPolymorphism(typeof(ChangeDirectionEvent)).id.typeNumber;
        // The base field tickNum and the kept direction both come back in the known subclass.
        var known = PolyMessageReader.ReadFrom<BattleEvent>(BattleEventFieldReader.instance, PolyMessageWriter.ToBytes(unknown));
        Assert.Equal(new ChangeDirectionEvent { tickNum = 12, direction = Direction.West }, known);
    }
}
