using UnityEngine;
using strange.extensions.context.impl;

public class ApplicationContext : MVCSContext {
    public ApplicationContext(MonoBehaviour view) : base(view) {
    }

    protected override void mapBindings() {
        injectionBinder.Bind<PlayerManager>().ToSingleton();
        injectionBinder.Bind<AdsServiceLike>().ToSingleton();
        mediationBinder.Bind<GameView>().To<GameMediator>();
        mediationBinder.Bind<PauseView>().To<PauseMediator>();
        mediationBinder.Bind<NewCardView>().To<NewCardMediator>();
        mediationBinder.Bind<SkinView>().To<SkinMediator>();
    }
}
