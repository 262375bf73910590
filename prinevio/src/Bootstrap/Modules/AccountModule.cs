/*
 * Registers the account services in Autofac. The central piece is one shared version manager for
 * the stored account model. It is built from the settings store, secure storage and Json.NET
 * options, and it knows the V0 and V1 layouts. The storage and account services are registered
 * beside it as singletons.
 */
using Autofac;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using prinevio.Sources.Services.Auth.Account;
using prinevio.Sources.Services.Auth.Account.Storage;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V0;
using prinevio.Sources.Services.Auth.Account.Storage.Dto.V1;
using prinevio.Sources.Services.Auth.Account.Storage.DtoConverter.V1;
using NormeZo.VersionManager;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class AccountModule : Module
    {
        /// <summary>
        /// Each stored model version gets its own key, so the V0 and V1 entries never collide.
        /// </summary>
        private const string ACCOUNT_DTO_SETTINGS_V0_KEY = "account";
        private const string ACCOUNT_DTO_SETTINGS_V1_KEY = "accountV1";
        private const string ACCOUNT_VERSION_SETTINGS_KEY = "account_version";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // The lambda runs on first resolve. SingleInstance then hands that same manager to
            // every consumer.
            builder.Register(ctx =>
            {
                var settings = ctx.Resolve<Plugin.Settings.Abstractions.ISettings>();
                var secureStorage = ctx.Resolve<NormeZo.SecureStorage.ISecureStorageService>();
                // With Replace, Json.NET overwrites collections and objects set up by constructors
                // instead of merging deserialized data into them.
                var serializerSettings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace
                };
                // NodaTime values in the DTOs serialize through the NodaTime converters, with time
                // zones resolved from the TZDB provider.
                serializerSettings.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
                return new JsonModelVersionManagerBuilder(ACCOUNT_VERSION_SETTINGS_KEY, settings, serializerSettings)
                    .WithSecureStorage(secureStorage)
                    .Register<AccountStorageDtoV0>(ACCOUNT_DTO_SETTINGS_V0_KEY)
                    .Register<AccountStorageDtoV1>(ACCOUNT_DTO_SETTINGS_V1_KEY, new AccountStorageDtoConverterV1())
                    .Build<AccountStorageDtoV1>();
            }).As<IModelVersionManager<AccountStorageDtoV1>>().SingleInstance();

            // Autofac resolves dependencies at resolve time, so the order of these registrations
            // does not affect wiring.
            builder.RegisterType<AccountStorageService>().As<IAccountStorageService>().SingleInstance();
            builder.RegisterType<AccountService>().As<IAccountService>().SingleInstance();
        }
    }
}
