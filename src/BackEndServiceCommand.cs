/*
 * Base for service commands: it adds shared request headers, times the round trip, and processes
 * the response headers before a subclass parses its own body. InitDependencies must run before
 * PrepareRpcRequest, because PrepareRpcRequest reads the build config, game config, pulling flags
 * and language from the fields it fills. PrepareRpcRequest stamps reqStartTime and
 * ReceivedResponseBody stamps respEndTime; their difference is the lag given to ServerTime and
 * OnLagCalculated. The response headers then update the local player, may show an out-of-sync
 * popup, feed notifications and chat messages, and raise the config and localisation callbacks.
 * The body goes to ReceivedResponseBodyPayload last.
 */
using UnityEngine;
using common;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.model.tutorial;
using System;
using System.Collections.Generic;

public abstract class BackEndServiceCommand : net.rpc.IRpcWithAuditsCommand
{
	/// <summary>
	/// Raised by ReceivedError with the failing response.
	/// </summary>
	public Action<RpcResponse> OnRequestFailure;
	public Action<long> OnLagCalculated;
	/// <summary>
	/// Receives the config info from the response header; this class always passes null as the
	/// second argument.
	/// </summary>
	public Action<ConfigInfo, Action> OnConfigInfoReceived;
	public Action<ConfigInfo> OnLocalisationInfoReceived;

	private NotificationRepository notificationRepo;
	private PullingRepository pullingRepository;
	protected ServerTime serverTime;
	private EnvBuildConfig buildConfig;
	private GameConfigHandler gameConfigHandler;
	private LocalisationRepository localisationRepository;
	private UserProfile localPlayer;
	private GlobalContext globalContext;

	/// <summary>
	/// Unix milliseconds taken at the end of PrepareRpcRequest and at the start of
	/// ReceivedResponseBody; GetLag returns their difference.
	/// </summary>
	private long reqStartTime;
	private long respEndTime;

	protected RespHeaders respHeaders;
	/// <summary>
	/// One request object per command; subclasses write the body into it and GetRpcRequest returns
	/// it.
	/// </summary>
	protected RpcRequest rpcRequest = new RpcRequest();

	public void InitDependencies(GlobalContext globalContext)
	{
		this.notificationRepo = globalContext.notificationRepository;
		this.serverTime = globalContext.serverTime;
		this.buildConfig = globalContext.buildConfig;
		this.gameConfigHandler = globalContext.gameConfigHandler;
		this.localisationRepository = globalContext.localisationRepository;
		this.pullingRepository = globalContext.pullingRepository;
		// Cached here, but ReceivedResponseBody looks the local player up again when the response
		// carries player data.
		this.localPlayer = globalContext.GetLocalPlayer();
		this.globalContext = globalContext;
	}

	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		rpcRequest.clientVersion = this.buildConfig.clientVersion;

		ReqHeaders header = new ReqHeaders();
		// The header gives the server the game config version the client holds, the pulling flags,
		// the language and the device id.
		header.gameConfigVersion = this.gameConfigHandler.GetVersion().version;
		header.pullingFlags = pullingRepository.GetCopy();
		header.language = localisationRepository.gameLanguage;
        header.deviceId = SystemInfo.deviceUniqueIdentifier;
        rpcRequest.rpcHeader = protobuf.MessageWriter.ToBytes(header);

		// The start time is taken here. Subclasses serialize their body after this method returns,
		// so that serialization falls inside the measured lag.
		this.reqStartTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
	}
	public override void ReceivedResponseBody(RpcResponse rpcResponse)
	{
		// Stamped before any other work, so header processing does not count toward the lag.
		this.respEndTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);

		// Without a header none of the steps below run, but the body is still handed to the
		// subclass.
		if (rpcResponse.rpcHeader != null)
		{
			this.respHeaders = protobuf.MessageReader.MergeFrom<RespHeaders>(new RespHeaders(), rpcResponse.rpcHeader);
			// The server time is passed with the round trip; for example, a request prepared at
			// 1,000 ms and answered at 1,180 ms gives 180 ms.
			this.serverTime.SetCurrentTime(this.respHeaders.serverTime, this.respEndTime - this.reqStartTime);

			if (respHeaders.player != null)
			{
				// Fetched again because the local player may have been loaded or replaced since
				// InitDependencies; if none is loaded, the new player data is not stored.
				localPlayer = globalContext.GetLocalPlayer();
				if (localPlayer != null)
				{
					localPlayer.player = respHeaders.player;
				}
				// Unapplied changes are only checked when the header also carries player data.
				if (respHeaders.unappliedChanges.Count > 0)
				{
                    // When there is no root UI, no popup is shown and nothing else is done with
                    // the changes.
                    RootUI rootUI = globalContext.GetRootUI();
                    if (rootUI != null)
                    {
                        string headerTransKey = globalContext.localisationRepository.GetTranslation("OutOfSync_Title");
                        string messageFormatTransKey = globalContext.localisationRepository.GetTranslation("OutOfSync_MessageFormat");

                        // For example, the changes gold and gems become the translations of
                        // OutOfSync_ChangesPrefix_gold and OutOfSync_ChangesPrefix_gems. They are
                        // joined with a comma and inserted into the message format.
                        string[] translatedChanges = this.TranslateUnappliedChanges(respHeaders.unappliedChanges);
                        string joinedChanges = string.Join(", ", translatedChanges);
                        string message = string.Format(messageFormatTransKey, joinedChanges);

						// The popup is created with a null callback and only shows an OK message.
						ConfirmationPopup popup = rootUI.ShowConfirmationPopup(null);
						popup.InitOKMessage(headerTransKey, message, null, null);
                    }
				}
			}
			// Regular and alliance notifications both go to the same repository.
			foreach (NotificationTO notification in this.respHeaders.notifications)
			{
				this.notificationRepo.OnReceived(notification);
			}
			foreach (AllianceNotificationTO allianceNotification in this.respHeaders.allianceNotifications)
			{
				this.notificationRepo.OnReceived(allianceNotification);
			}
			// The lag is reported for every response that has a header, even when no other header
			// field is set.
			if (this.OnLagCalculated != null)
			{
				this.OnLagCalculated(GetLag());
			}
			if (this.respHeaders.gameConfigInfo != null && this.OnConfigInfoReceived != null)
			{
				this.OnConfigInfoReceived(this.respHeaders.gameConfigInfo, null);
			}

			if (this.respHeaders.localisationInfo != null && this.OnLocalisationInfoReceived != null)
			{
				this.OnLocalisationInfoReceived(this.respHeaders.localisationInfo);
			}

			// From here on, localPlayer is used only when one is loaded.
			if (localPlayer != null && respHeaders.newGlobalChatMessages != null && respHeaders.newGlobalChatMessages.Count > 0)
			{
				localPlayer.AddNewGlobalMessages(respHeaders.newGlobalChatMessages);
			}
			if (localPlayer != null && respHeaders.newBattleChatMessages != null && respHeaders.newBattleChatMessages.Count > 0)
			{
				localPlayer.AddNewBattleMessages(respHeaders.newBattleChatMessages);
			}
			if (localPlayer != null && localPlayer.GetMissingPlayerInfoIds().Count > 0)
			{
				// A new list is passed, so the cache update works on its own list and not on the
				// one the player returns.
				globalContext.GetGameLogicHandler().UpdatePlayerInfoCache(new List<string>(localPlayer.GetMissingPlayerInfoIds()));
			}
		}

		// The subclass parses the body last, so its OnResponded handlers see the local player,
		// notifications and server time already updated.
		this.ReceivedResponseBodyPayload(rpcResponse.responseBody);
	}
	/// <summary>
	/// Implemented by each command to decode its own response type.
	/// </summary>
	public abstract void ReceivedResponseBodyPayload(byte[] bodypayload);

	/// <summary>
	/// Looks up one translation per change key and drops any the repository returns as "invalid
	/// string", so the result can be empty; the input order is kept.
	/// </summary>
	private string[] TranslateUnappliedChanges(List<string> unappliedChanges)
	{
		List<string> result = new List<string>();
		foreach (string change in unappliedChanges)
		{
			string translation = globalContext.localisationRepository.GetTranslation("OutOfSync_ChangesPrefix_" + change);

			if(translation != "invalid string")
			{
				result.Add(translation);
			}
		}
		return result.ToArray();
	}

	/// <summary>
	/// Forwards the failed response to OnRequestFailure if one is set; no header processing happens
	/// on this path.
	/// </summary>
	public override void ReceivedError(RpcResponse rpcResponse)
	{
		if (this.OnRequestFailure != null)
		{
			this.OnRequestFailure(rpcResponse);
		}
	}
	public override RpcRequest GetRpcRequest()
	{
		return this.rpcRequest;
	}
	/// <summary>
	/// Round-trip time in milliseconds; the value only has meaning after both PrepareRpcRequest and
	/// ReceivedResponseBody have run.
	/// </summary>
	private long GetLag()
	{
		return this.respEndTime - this.reqStartTime;
	}
}
