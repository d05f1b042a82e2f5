namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// An access token and its level. Converts to its token string, the value the API clients
    /// send in the Authorization header.
    /// </summary>
    public class TokenModel
    {
        public TokenModel(string token, TokenLevel tokenLevel)
        {
            Token = token;
            TokenLevel = tokenLevel;
        }

        public string Token { get; }

        public TokenLevel TokenLevel { get; }

        public static implicit operator string(TokenModel tokenModel) => tokenModel?.Token;
    }
}
