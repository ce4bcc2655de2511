using Google.Protobuf;

namespace protobuf
{
    // Token: 0x0200017E RID: 382
    public interface IPolyMessage : IMessage
    {
        // Token: 0x06000656 RID: 1622
        int GetInheritanceType();

        // Token: 0x06000657 RID: 1623
        int CalculateTotalPolySize();

        // Token: 0x06000658 RID: 1624
        int CalculateSubMessageSize();

        // Token: 0x06000659 RID: 1625
        void WriteSubMessageTo(CodedOutputStream output);

        // Token: 0x0600065A RID: 1626
        void WriteAbstractMessageTo(CodedOutputStream output);

        // Token: 0x0600065B RID: 1627
        bool SetAbstractMessageField(int fieldNumber, object value);
    }
}
