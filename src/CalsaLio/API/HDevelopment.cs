/*
 * Gives game code access to developer-menu extras: custom actions, custom option containers, and
 * the chromakey state. The three models are resolved from the instance provider in the constructor
 * but kept in static fields. The models of the most recently constructed instance therefore serve
 * every instance. SwitchChromakeyState only raises the instance event; it does not write to the
 * chromakey model.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HDevelopment
    {
        /// <summary>
        /// Subscribers attach to one instance. After HApi.Init builds a new HDevelopment, they must
        /// subscribe again through HApi.Development.
        /// </summary>
        [PublicAPI]
        public event UnityAction<Color, bool> OnChromakeyStateSwitched;

        /// <summary>
        /// Default category for actions added without one.
        /// </summary>
        private const string ACTION_CATEGORY_GAME = "Game";

        /// <summary>
        /// Static, so constructing a new HDevelopment replaces these models for any older instance
        /// too.
        /// </summary>
        private static IDevCustomActionsModel devCustomActionsModel;
        private static IDevCustomOptionsModel devCustomOptionsModel;
        private static IChromakeyModel chromakeyModel;

        public HDevelopment(strange.framework.api.IInstanceProvider instanceProvider)
        {
            devCustomActionsModel = instanceProvider.GetInstance<IDevCustomActionsModel>();
            devCustomOptionsModel = instanceProvider.GetInstance<IDevCustomOptionsModel>();
            chromakeyModel = instanceProvider.GetInstance<IChromakeyModel>();
        }

        /// <summary>
        /// Добавляет произвольное действие в девелоперское меню
        /// </summary>
        [PublicAPI]
        public void AddCustomDevAction(string name, UnityAction action, string category = ACTION_CATEGORY_GAME)
        {
            // Passes the name, callback and category straight to the model; uniqueness and
            // ordering are up to the model.
            devCustomActionsModel.AddCustomAction(name, action, category);
        }

        /// <summary>
        /// Удаляет произвольное действие в девелоперском меню
        /// </summary>
        /// <param name="name">Имя кастомного действия</param>
        [PublicAPI]
        public void RemoveCustomDevAction(string name)
        {
            // Removal takes only the name, not the category.
            devCustomActionsModel.RemoveCustomAction(name);
        }

        /// <summary>
        /// Добавляет произвольный контейнер для кастомных настроек в девелоперском меню
        /// </summary>
        /// <param name="container">Контейнер кастомных настроек, к примеру, для имитации читов</param>
        [PublicAPI]
        public void AddOptionsContainer(object container)
        {
            // Accepts any object as a container of options.
            devCustomOptionsModel.AddOptionsContainer(container);
        }

        /// <summary>
        /// Удаляет кастомные настройки из девелоперского меню 
        /// </summary>
        /// <param name="container">Контейнер, содержащий кастомные настройки</param>
        [PublicAPI]
        public void RemoveOptionsContainer(object container)
        {
            devCustomOptionsModel.RemoveOptionsContainer(container);
        }

        /// <summary>
        /// Проверяет, активен ли хромакей
        /// </summary>
        /// <returns>True - если хромакей активен, False - в противном случае</returns>
        [PublicAPI]
        public bool IsChromakeyEnabled()
        {
            // Reads the model's live value on every call rather than a cached copy.
            return chromakeyModel.IsEnabled;
        }

        /// <summary>
        /// Возвращает текущий цвет хромакея
        /// </summary>
        /// <returns>Цвет хромакея</returns>
        [PublicAPI]
        public Color GetChromakeyColor()
        {
            // Read live from the model.
            return chromakeyModel.Color;
        }

        /// <summary>
        /// Изменяет состояние хромакея
        /// </summary>
        /// <param name="color">Цвет хромакея</param>
        /// <param name="value">Состояние хромакея</param>
        [PublicAPI]
        public void SwitchChromakeyState(Color color, bool value)
        {
            // Raised through the extension Dispatch. Any exception is logged and swallowed, so the
            // caller carries on.
            try {
                OnChromakeyStateSwitched.Dispatch(color, value);
            } catch(System.Exception e) {
                Debug.LogError(e);
            }
        }
    }
}
