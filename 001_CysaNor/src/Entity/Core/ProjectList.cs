/*
 * Typed list of Project that adds two lookups by IdProject.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectList : List<Project> 
    {
        public ProjectList()
        {
        }

        public bool HasIdProject(int pIdProject)
        {
            // Counts every match, so the method returns true for one or more projects with the id
            // and false for an empty list.
            var resultSet = from pr in this
                            where pr.IdProject == pIdProject
                            select new { IdProject = pr.IdProject };
            return resultSet.Count() > 0;
        }

        public Project GetProjectByIdProject(int pIdProject)
        {
            // Take(1) keeps the first match. With no match, ElementAt(0) throws
            // ArgumentOutOfRangeException, so call HasIdProject first when the id may be absent.
            var resultSet = (from project in this
                            where project.IdProject == pIdProject
                            select project).Take(1);
            return resultSet.ElementAt(0);
        }
    }
}
