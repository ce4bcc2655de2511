/*
 * Records a shop currency item purchase as an audit: the constructor puts the item id and the
 * player's currencies before and after into one protobuf message. GetRequestBody returns that
 * message, and no header goes with it.
 */
using System.Collections.Generic;
using Google.Protobuf;
using net.rpc;
using snake.game.audit.proto;
using snake.game.model;

/// <summary>
/// The player bought a shop currency item with premium currency.
/// </summary>
public class PurchaseShopCurrencyItemAuditChange : IAuditChange
{
    private PurchaseShopCurrencyItemAudit audit = new PurchaseShopCurrencyItemAudit();

    public PurchaseShopCurrencyItemAuditChange(string shopItemId, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
    {
        audit.shopItemId = shopItemId;
        audit.currenciesBefore = currenciesBefore;
        audit.currenciesAfter = currenciesAfter;
    }

    public int AuditType()
    {
        return 12;
    }

    public IMessage GetRequestBody()
    {
        return audit;
    }

    public IMessage GetHeader()
    {
        return null;
    }
}
