/*
 * Lets an action take an object from one query-string value. The attribute names itself as its
 * binder, so MVC calls BindModelAsync, which parses the value's JSON into the parameter's type.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Binds a parameter from a query-string value that holds the parameter as JSON, e.g.
    /// ?requestInfo={"folderId":"root"}.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class FromJsonQueryAttribute : ModelBinderAttribute, IModelBinder
    {
        /// <summary>
        /// Shared by every binding; the case-insensitive match lets "folderId" fill a property
        /// named FolderId.
        /// </summary>
        private static readonly JsonSerializerOptions SerializerOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        public FromJsonQueryAttribute()
        {
            // Pointing BinderType at this class makes one type serve as both attribute and binder,
            // so it needs this parameterless constructor.
            BinderType = typeof(FromJsonQueryAttribute);
            BindingSource = BindingSource.Query;
        }

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            ValueProviderResult value = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
            // A missing or empty value leaves Result unset, so the parameter keeps its default and
            // no error is recorded.
            if (value == ValueProviderResult.None || string.IsNullOrEmpty(value.FirstValue))
            {
                return Task.CompletedTask;
            }

            try
            {
                bindingContext.Result = ModelBindingResult.Success(JsonSerializer.Deserialize(value.FirstValue, bindingContext.ModelType, SerializerOptions));
            }
            catch (JsonException exception)
            {
                // Malformed JSON becomes a model-state error under the parameter's name rather
                // than an exception, and Result stays unset.
                bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, exception.Message);
            }

            return Task.CompletedTask;
        }
    }
}
