/*
 * Builds a sample XML document for one component method by fetching the component list as JSON
 * over HTTP, finding the component that owns the method id, and serializing that method's returns
 * and parameters into a Processo tree. Any exception during the fetch or the generation is
 * returned as an error message string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using integradorcoreterminal.Infrastructure;

namespace integradorcoreterminal.Application
{
    /// <summary>
    /// Gera o XML de exemplo de um método de componente.
    /// </summary>
    public class SampleXml
    {
        /// <summary>
        /// Gera o XML de exemplo do método informado.
        /// </summary>
        public string GetReturnSampleXmlByMethodId(int id, string path, object a = null)
        {
            try
            {
                var resource = "";
                var json = GizminNetworks.Lib.Communication.Http.Request.Get(resource, ServerAddress.Resolve());
                var components = ServiceStack.Text.JsonSerializer.DeserializeFromString<List<Models.Component>>(json);

                // Picks the first component whose methods include the id; if none does, component
                // is null and the generator returns an empty string.
                var component = components.Where(s => s.Methods.Select(x => x.Id).Contains(id)).FirstOrDefault();
                return SampleXmlGenerator(component, id);
            }
            catch (Exception e)
            {
                // Callers receive failures as text, so the result may be XML, empty, or this
                // message, which adds the inner exception's message when there is one.
                return $"Error ao gerar xml de validação! {(e.InnerException == null ? $"Error: {e.Message}" : $"Error: {e.Message} - InnerException: { e.InnerException.Message}")}";
            }
        }

        /// <summary>
        /// Serializa o método do componente em XML
        /// </summary>
        private static string SampleXmlGenerator(Models.Component component, int methodId)
        {
            var method = component?.Methods.Where(u => u.Id == methodId).FirstOrDefault();

            if (method == null)
                return string.Empty;

            List<Models.MethodReturnModel> mr = method.getReturns();

            // Returns with no Orders become top-level elements sorted by Order, and a return whose
            // Orders equals a top-level return's Id is nested under it. For example, A with Id 5
            // and B with Orders 5 give <A><B/></A>, while returns pointing to any other Id are
            // left out.
            var xml = new XDocument(
                new XDeclaration("1.0", "utf-16", "yes"),
                new XElement("Processo",
                    new XElement("processos", new XElement("valor", string.Empty)),
                    new XElement("parametro",
                        new XElement("tipo", "Int64"),
                        new XElement("valor", "0")
                    ),
                    from a in mr
                    where a.Orders == null
                    orderby a.Order
                    join b in mr on (int?)a.Id equals b.Orders into children
                    select new XElement(a.MethodName,
                        new XAttribute("skeepError", a.SkeepError),
                        children != null && children.Any()
                            ? children.Select(c => new XElement(c.MethodName, new XAttribute("skeepError", c.SkeepError)))
                            : null)
                )
            );

            // Top-level parameters are those with no OrderId, written first and sorted by Order. A
            // parameter whose OrderId equals a top-level one's Id is nested in its valor.
            SerializeParameterListToXml(xml.Root, method.getParameters().OrderBy(s => s.OrderId != null).ThenBy(s => s.Order).ToList());

            // XDocument.ToString omits the declaration, so it is prepended by hand.
            return string.Concat(xml.Declaration.ToString(), "\n", xml.ToString());
        }

        /// <summary>
        /// Serializa lista de parameters
        /// </summary>
        private static void SerializeParameterListToXml(XContainer xml, IEnumerable<Models.Parameter> parameters)
        {
            // Depends on the caller's ordering: a top-level parameter must be added before any
            // parameter that refers to it, otherwise that child finds no match and is skipped.
            foreach (var p in parameters)
            {
                var child = new XElement("parametro", new XElement("id", $"{p.Id}"), new XElement("valor", string.Empty));

                if (p.OrderId == null)
                {
                    xml.Element("processos").Add(child);
                }
                else if (xml.Elements("processos").Elements().Any(x => x.Element("id")?.Value == p.OrderId.ToString()))
                {
                    // Children go into the parent's valor, so OrderId 3 lands inside the parametro
                    // with id 3. Only direct entries of processos are searched, so deeper nesting
                    // is dropped.
                    xml.Elements("processos").Elements().FirstOrDefault(x => x.Element("id")?.Value == p.OrderId.ToString()).Element("valor").Add(child);
                }
            }
        }
    }
}
