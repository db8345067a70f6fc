namespace RedGift {
    // Requests to the native-ad display, which is not part of this code.
    public enum RedGiftEvents {
        NativeAdShowReq,
        NativeAdHideReq,
    }
}
