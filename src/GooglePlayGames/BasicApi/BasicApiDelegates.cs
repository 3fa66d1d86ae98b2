/*
 * Declares three callback delegate types: a byte-buffer transform with an encrypt flag, and
 * invitation and match handlers carrying auto-accept or auto-launch flags.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
