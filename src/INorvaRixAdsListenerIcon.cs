/// <summary>
/// Same members as INorvaRixAdsListener. A class implementing both can satisfy both with one set of
/// methods.
/// </summary>
public interface INorvaRixAdsListenerIcon{

    void onLoad();
    void onFail();
    void onClose();
}
